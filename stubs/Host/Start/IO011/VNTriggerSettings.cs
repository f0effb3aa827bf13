// Host stand-in (part 011): the acquisition of an interface's I/O part (cycle time in us).
using System;
using JaldaNex.IO.VN1630IO;

namespace HostStart.IO011
{
    [Serializable]
    public class VNTriggerSettings : ITriggerSettings
    {
        public uint CycleTime { get; set; } = 100000;
        public bool UpdateOnChange { get; set; }
        public uint kMaxCycleTime { get { return 60000000; } }
        public uint kMinCycleTime { get { return 1000; } }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
