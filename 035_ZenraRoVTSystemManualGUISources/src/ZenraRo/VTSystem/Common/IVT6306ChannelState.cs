// Rack contract: the state of a VT6306 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT6306Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT6306ChannelState : IChannelState
    {
        bool RelayMinusToBusBar { get; set; }
        bool RelayMinusToVBattGnd { get; set; }
        bool RelayOpenMinus { get; set; }
        bool RelayOpenPlus { get; set; }
        bool RelayPlusToBusBar { get; set; }
        bool RelayPlusToVBattGnd { get; set; }
        bool RelayResistor { get; set; }
        bool RelayShortCircuit { get; set; }
        double Resistance { get; set; }
    }
}
