// Rack contract: the state of a VT6306 module (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT6306Module as the rack runtime reports it.
    /// </summary>
    public interface IVT6306ModuleState : IChannelState
    {
        bool RelaySwapBusBarA { get; set; }
        bool RelaySwapBusBarB { get; set; }
        bool RelaySwapGnd { get; set; }
        bool RelaySwapVBatt { get; set; }
    }
}
