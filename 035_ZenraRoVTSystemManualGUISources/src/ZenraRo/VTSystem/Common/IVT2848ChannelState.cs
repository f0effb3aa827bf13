// Rack contract: the state of a VT2848 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2848Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT2848ChannelState : IChannelState
    {
        bool IsStimulationStarted { get; set; }
        int OutputMode { get; set; }
        int CurveType { get; set; }
        string LoadedWFBitstream { get; set; }
        int Repeats { get; set; }
        double PWMMeasurementDuration { get; set; }
        double WFStartDelay { get; set; }
        int WFStartPoint { get; set; }
        bool DigitalOutput { get; set; }
        double PWMOutputFreq { get; set; }
        double PWMOutputDC { get; set; }
        double WFPause { get; set; }
        double WFTimeIncrement { get; set; }
    }
}
