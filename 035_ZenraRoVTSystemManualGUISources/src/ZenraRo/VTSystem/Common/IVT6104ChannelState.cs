// Rack contract: the state of a VT6104 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT6104Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT6104ChannelState : IChannelState
    {
        bool RelayOpenHigh { get; set; }
        bool RelayOpenLow { get; set; }
        bool RelayTermination { get; set; }
        bool RelayShortCircuit { get; set; }
        bool RelayHighToVBatt { get; set; }
        bool RelayHighToGnd { get; set; }
        bool RelayLowToVBatt { get; set; }
        bool RelayLowToGnd { get; set; }
        bool RelayBusBarA { get; set; }
        bool RelayBusBarB { get; set; }
        bool RelayPin3 { get; set; }
        bool RelayPin4 { get; set; }
        bool RelayPin8 { get; set; }
        bool RelayPin9 { get; set; }
        bool RelayRLC0 { get; set; }
        bool RelayRLC1 { get; set; }
        bool RelayRLC2 { get; set; }
        bool RelayRLC3 { get; set; }
        bool RelayRLC4 { get; set; }
        bool RelayRLC5 { get; set; }
        bool RelayRLC6 { get; set; }
        bool RelayRLC7 { get; set; }
        bool RelayRLC8 { get; set; }
    }
}
