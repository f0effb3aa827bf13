// Rack contract: the state of a VT6104 module (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT6104Module as the rack runtime reports it.
    /// </summary>
    public interface IVT6104ModuleState : IChannelState
    {
        bool RelaySwapBusBarA { get; set; }
        bool RelaySwapBusBarB { get; set; }
    }
}
