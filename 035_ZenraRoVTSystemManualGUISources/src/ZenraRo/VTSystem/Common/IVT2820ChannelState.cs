// Rack contract: the state of a VT2820 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2820Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT2820ChannelState : IChannelState
    {
        bool Relay { get; set; }
        bool RelayBusBarA { get; set; }
        bool RelayBusBarB { get; set; }
    }
}
