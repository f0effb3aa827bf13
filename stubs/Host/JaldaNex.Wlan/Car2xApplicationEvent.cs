// Stand-in for the host's Car2x application event (namespace JaldaNex.Wlan): a warning (DENM, BSM, ...) a station sent.
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A Car2x application event.
    /// </summary>
    public class Car2xApplicationEvent
    {
        public ulong AppEventIdentity { get; set; }

        public long EventTimeNS { get; set; }

        public string EventName { get; set; }

        public uint DeviceId { get; set; }

        public string Hash { get; set; }

        public WlanAppEventType AppEventType { get; set; }
    }
}
