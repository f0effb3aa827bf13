// Rack contract: the state of a VT7900 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT7900Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT7900ChannelState : IChannelState
    {
    }
}
