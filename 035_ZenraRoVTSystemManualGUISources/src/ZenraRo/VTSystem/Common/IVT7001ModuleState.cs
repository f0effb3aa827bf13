// Rack contract: the state of a VT7001 module (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT7001Module as the rack runtime reports it.
    /// </summary>
    public interface IVT7001ModuleState : IChannelState
    {
        int InterconnectionMode { get; set; }
    }
}
