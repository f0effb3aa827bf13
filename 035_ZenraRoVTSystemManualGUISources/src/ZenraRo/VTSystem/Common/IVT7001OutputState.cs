// Rack contract: the state of a VT7001Output (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT7001Output as the rack runtime reports it.
    /// </summary>
    public interface IVT7001OutputState : IChannelState
    {
        int Active { get; set; }
        bool AuxActive { get; set; }
        int MinCurrentMeasurementRange { get; set; }
        bool DoResetMinMax { get; set; }
    }
}
