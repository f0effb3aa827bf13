// Rack contract: the state of a VT2832 module (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2832Module as the rack runtime reports it.
    /// </summary>
    public interface IVT2832ModuleState : IChannelState
    {
    }
}
