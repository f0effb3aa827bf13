// Rack contract: the state of a VT2816 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2816Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT2816ChannelState : IChannelState
    {
        bool IsStimulationStarted { get; set; }
        int OutputRange { get; set; }
        int CurveType { get; set; }
        int StimulationMode { get; set; }
        string LoadedWFVoltage { get; set; }
        int MeasurementMode { get; set; }
        double WFStartDelay { get; set; }
        int WFStartPoint { get; set; }
        bool DoResetMinMax { get; set; }
        double Voltage { get; set; }
        bool RelayGnd { get; set; }
        bool RelayDGnd { get; set; }
        double WFPause { get; set; }
        double WFTimeIncrement { get; set; }
        double WFFactor { get; set; }
        double WFOffset { get; set; }
        double WFMin { get; set; }
        double WFMax { get; set; }
        int Repeats { get; set; }
    }
}
