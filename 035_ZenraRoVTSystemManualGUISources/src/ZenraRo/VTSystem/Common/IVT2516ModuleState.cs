// Rack contract: the state of a VT2516 module (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2516Module as the rack runtime reports it.
    /// </summary>
    public interface IVT2516ModuleState : IChannelState
    {
        double Threshold1To8 { get; set; }
        double Threshold9To16 { get; set; }
        int RelayBusBarB { get; set; }
        bool RelaySwapBusBar { get; set; }
    }
}
