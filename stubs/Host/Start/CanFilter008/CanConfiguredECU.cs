// Host stand-in for part 008: a configured ECU (the frames a database node sends).
using System;
using JaldaNex;

namespace HostStart.CanFilter008
{
    [Serializable]
    public class CanConfiguredECU : CanConfiguredEvent, IConfiguredCANECU
    {
        public uint Message { get; set; } = 3;

        public uint Diagnostics { get; set; }
    }
}
