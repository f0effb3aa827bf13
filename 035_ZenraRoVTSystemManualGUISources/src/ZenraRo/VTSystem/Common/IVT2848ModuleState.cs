// Rack contract: the state of a VT2848 module (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2848Module as the rack runtime reports it.
    /// </summary>
    public interface IVT2848ModuleState : IChannelState
    {
        int[] OutputSources { get; set; }
        double[] Thresholds { get; set; }
    }
}
