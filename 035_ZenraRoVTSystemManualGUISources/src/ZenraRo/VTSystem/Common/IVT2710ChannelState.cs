// Rack contract: the state of a VT2710 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2710Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT2710ChannelState : IChannelState
    {
    }
}
