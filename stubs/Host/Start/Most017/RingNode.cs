// Host stand-in (part 017): one device of the MOST ring that the stand-in interface answers for.
namespace HostStart.Most017
{
    /// <summary>
    /// A device on the ring and what it answers to a scan; a device in bypass answers nothing.
    /// </summary>
    public class RingNode
    {
        public string ChipType { get; set; }
        public uint NodeAddress { get; set; }
        public uint GroupAddress { get; set; }
        public string MOSTVersion { get; set; }
        public long MacAddress { get; set; }
        public uint[] FBlockIds { get; set; }
        public bool InBypass { get; set; }
    }
}
