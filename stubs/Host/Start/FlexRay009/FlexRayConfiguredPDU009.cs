// Host stand-in for part 009: a configured FlexRay PDU or ECU of the database.
using System;
using JaldaNex;

namespace HostStart.FlexRay009
{
    [Serializable]
    public class FlexRayConfiguredPDU009 : FlexRayConfiguredEvent009, IConfiguredFlexRayPDU, IConfiguredFlexRayECU
    {
        public FlexRayConfiguredPDU009(string kind)
            : base(kind)
        {
            ServiceType = -1;
            UpdateBit = -1;
        }

        public int UpdateBit { get; set; }

        public int ServiceType { get; set; }
    }
}
