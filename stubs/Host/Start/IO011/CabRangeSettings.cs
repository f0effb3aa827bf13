// Host stand-in (part 011): the IOcab's analog voltage ranges.
using System;
using JaldaNex.IO.IOCab;

namespace HostStart.IO011
{
    [Serializable]
    public class CabRangeSettings : IRangeSettings
    {
        public bool HighRangeOnPin0 { get; set; }
        public bool HighRangeOnPin1 { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
