// Host stand-in for part 008: a configured CAN frame (from the database or a raw ID).
using System;
using JaldaNex;

namespace HostStart.CanFilter008
{
    [Serializable]
    public class CanConfiguredFrame : CanConfiguredEvent, IConfiguredCANFrame
    {
        public uint ID { get; set; }

        public string SendNode { get; set; } = "";

        public int DLC { get; set; } = 8;

        public uint Priority { get; set; } = uint.MaxValue;

        public uint SourceID { get; set; } = uint.MaxValue;
    }
}
