// Rack contract: the state of a VT1004 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT1004Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT1004ChannelState : IChannelState
    {
        int MeasurementMode { get; set; }
        int LoadMode { get; set; }
        double LoadControlTimeout { get; set; }
        double PWMResolution { get; set; }
        double PWMThreshold { get; set; }
        double PWMMeasurementDuration { get; set; }
        bool DoResetMinMax { get; set; }
        int ImpedanceMode { get; set; }
        double IntLoadResistor { get; set; }
        double IntLoadCurrent { get; set; }
        bool RelayOrgLoad { get; set; }
        bool RelayShortCircuit { get; set; }
        bool RelayIntLoadA { get; set; }
        bool RelayIntLoadB { get; set; }
        bool RelayBusBar1A { get; set; }
        bool RelayBusBar1B { get; set; }
        bool RelayBusBar2A { get; set; }
        bool RelayBusBar2B { get; set; }
    }
}
