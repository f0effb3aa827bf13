// Rack contract: the state of a VT2710Piggy channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2710PiggyChannel as the rack runtime reports it.
    /// </summary>
    public interface IVT2710PiggyChannelState : IChannelState
    {
        double Resistance { get; set; }
        double Capacitance { get; set; }
        bool RelayPsi5Current { get; set; }
        bool RelaySensorGndToBusBar1B { get; set; }
        bool RelaySensorGndToBusBar2B { get; set; }
        bool RelaySensorGndToSentVdd { get; set; }
        bool RelaySensorPlusToBusBar1A { get; set; }
        bool RelaySensorPlusToBusBar2A { get; set; }
        bool RelaySensorPlusToSensorGnd { get; set; }
        bool RelaySensorPlusToSentVdd { get; set; }
        bool RelaySentVddToBusBar1A { get; set; }
        bool RelaySentVddToBusBar2A { get; set; }
    }
}
