// Rack contract: the state of a VT7001Supply (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT7001Supply as the rack runtime reports it.
    /// </summary>
    public interface IVT7001SupplyState : IChannelState
    {
        bool IsStimulationStarted { get; set; }
        int RefVoltageMode { get; set; }
        double RefVoltageFactor { get; set; }
        int MaxCurrentMode { get; set; }
        double MaxCurrentFactor { get; set; }
        string LoadedWFVoltage { get; set; }
        double WFTimeIncrement { get; set; }
        double WFPause { get; set; }
        int Repeats { get; set; }
        double RefVoltage { get; set; }
        double MaxCurrent { get; set; }
        bool ReversePolarity { get; set; }
    }
}
