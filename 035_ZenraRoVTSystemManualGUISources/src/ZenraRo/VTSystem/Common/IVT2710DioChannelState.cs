// Rack contract: the state of a VT2710Dio channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2710DioChannel as the rack runtime reports it.
    /// </summary>
    public interface IVT2710DioChannelState : IChannelState
    {
        bool DigitalOutput1 { get; set; }
        bool DigitalOutput2 { get; set; }
        bool DigitalOutput3 { get; set; }
        bool DigitalOutput4 { get; set; }
        bool DigitalOutput5 { get; set; }
        bool DigitalOutput6 { get; set; }
        bool DigitalOutput7 { get; set; }
        bool DigitalOutput8 { get; set; }
    }
}
