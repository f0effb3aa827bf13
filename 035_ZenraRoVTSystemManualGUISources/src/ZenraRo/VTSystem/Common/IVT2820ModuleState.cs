// Rack contract: the state of a VT2820 module (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2820Module as the rack runtime reports it.
    /// </summary>
    public interface IVT2820ModuleState : IChannelState
    {
    }
}
