// Host stand-in for part 009: a configured range of FlexRay slots (raw first and last slot, cycle and channel).
using System;
using JaldaNex;

namespace HostStart.FlexRay009
{
    [Serializable]
    public class FlexRayConfiguredSlotRange009 : FlexRayConfiguredEvent009, IConfiguredFlexRaySlotRange
    {
        public FlexRayConfiguredSlotRange009()
            : base("SlotRange")
        {
            CycleRepetition = 1;
            // A new filter does not care about the header flags ("*").
            NullframeFlag = SyncFlag = StartupFlag = PPFlag = -1;
        }

        public int SlotID1 { get; set; }

        public int SlotID2 { get; set; }

        public int BaseCycle { get; set; }

        public int CycleRepetition { get; set; }

        public int NullframeFlag { get; set; }

        public int SyncFlag { get; set; }

        public int StartupFlag { get; set; }

        public int PPFlag { get; set; }
    }
}
