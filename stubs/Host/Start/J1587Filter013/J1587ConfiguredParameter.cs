// Host stand-in for part 013: a configured J1587 parameter (from the database or a raw PID/PPID).
using System;
using JaldaNex;

namespace HostStart.J1587Filter013
{
    [Serializable]
    public class J1587ConfiguredParameter : J1587ConfiguredEvent, IConfiguredJ1587Parameter
    {
        public int Parameter { get; set; }

        public int ParameterType { get; set; }
    }
}
