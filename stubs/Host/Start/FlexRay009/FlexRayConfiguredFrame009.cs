// Host stand-in for part 009: a configured FlexRay frame (from the database or raw slot, cycle and channel).
using System;
using System.Collections.Generic;
using JaldaNex;

namespace HostStart.FlexRay009
{
    [Serializable]
    public class FlexRayConfiguredFrame009 : FlexRayConfiguredEvent009, IConfiguredFlexRayFrame
    {
        private readonly List<int> mSlots = new List<int>();

        public FlexRayConfiguredFrame009(string kind)
            : base(kind)
        {
            ServiceType = -1;
            SingleSlot = true;
            CycleRepetition = 1;
            // A new filter does not care about the header flags ("*").
            NullframeFlag = SyncFlag = StartupFlag = PPFlag = -1;
        }

        public int SlotID { get; set; }

        public int BaseCycle { get; set; }

        public int CycleRepetition { get; set; }

        public int NullframeFlag { get; set; }

        public int SyncFlag { get; set; }

        public int StartupFlag { get; set; }

        public int PPFlag { get; set; }

        public int ServiceType { get; set; }

        public bool SingleSlot { get; set; }

        public List<int> Slots
        {
            get { return mSlots; }
        }
    }
}
