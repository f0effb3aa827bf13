// Host stand-in (part 011): the IOcab's cyclic update.
using System;
using JaldaNex.IO.IOCab;

namespace HostStart.IO011
{
    [Serializable]
    public class CabCyclicSettings : ICyclicSettings
    {
        public bool Active { get; set; } = true;
        public uint UpdateTimeMs { get; set; } = 100;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
