using System;
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VFlexRayFrameItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VFlexRayFrameItem
    {
        internal VFlexRayFrameItem(VNativeItem data)
            : base(data)
        {
        }

        public virtual uint BaseCycle
        {
            get { return Data.Get<uint>("BaseCycle"); }
        }

        public virtual uint ChannelMask
        {
            get { return Data.Get<uint>("ChannelMask"); }
        }

        public virtual uint CycleRepetition
        {
            get { return Data.Get<uint>("CycleRepetition"); }
        }

        public virtual uint SlotID
        {
            get { return Data.Get<uint>("SlotID"); }
        }
    }
}
