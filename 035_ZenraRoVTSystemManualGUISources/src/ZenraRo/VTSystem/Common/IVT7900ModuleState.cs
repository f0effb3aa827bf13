// Rack contract: the state of a VT7900 module (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT7900Module as the rack runtime reports it.
    /// </summary>
    public interface IVT7900ModuleState : IChannelState
    {
    }
}
