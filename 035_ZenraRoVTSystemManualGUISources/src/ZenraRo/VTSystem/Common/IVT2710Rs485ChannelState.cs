// Rack contract: the state of a VT2710Rs485 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2710Rs485Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT2710Rs485ChannelState : IChannelState
    {
        bool RelayTermination { get; set; }
    }
}
