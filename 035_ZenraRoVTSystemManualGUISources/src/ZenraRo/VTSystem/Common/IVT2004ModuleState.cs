// Rack contract: the state of a VT2004 module (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2004Module as the rack runtime reports it.
    /// </summary>
    public interface IVT2004ModuleState : IChannelState
    {
        bool RelaySwapBusBar1A { get; set; }
        bool RelaySwapBusBar1B { get; set; }
        bool RelaySwapBusBar2A { get; set; }
        bool RelaySwapBusBar2B { get; set; }
    }
}
