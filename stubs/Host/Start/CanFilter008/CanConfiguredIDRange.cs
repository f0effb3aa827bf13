// Host stand-in for part 008: a configured range of CAN IDs.
using System;
using JaldaNex;

namespace HostStart.CanFilter008
{
    [Serializable]
    public class CanConfiguredIDRange : CanConfiguredEvent, IConfiguredCANIDRange
    {
        public uint ID1 { get; private set; }

        public uint ID2 { get; private set; }

        public void SetIDRange(uint id1, uint id2)
        {
            ID1 = id1;
            ID2 = id2;
        }
    }
}
