// Rack contract: the state of a VT2516 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2516Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT2516ChannelState : IChannelState
    {
        bool IsStimulationStarted { get; set; }
        int StimulationMode { get; set; }
        int CurveType { get; set; }
        double PWMVoltageLow { get; set; }
        double PWMVoltageHigh { get; set; }
        int Repeats { get; set; }
        string LoadedWFBitstream { get; set; }
        double WFPause { get; set; }
        double WFTimeIncrement { get; set; }
        double PWMMeasurementDuration { get; set; }
        bool DigitalOutput { get; set; }
        double PWMOutputFreq { get; set; }
        double PWMOutputDC { get; set; }
        bool RelayOrgComponent { get; set; }
        bool RelayLoadResistor { get; set; }
        bool RelayVBatt { get; set; }
        bool RelayGnd { get; set; }
        bool RelayBusBar { get; set; }
    }
}
