using System;
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VFlexRayPDUItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VFlexRayPDUItem
    {
        internal VFlexRayPDUItem(VNativeItem data)
            : base(data)
        {
        }

        public virtual uint ChannelMask
        {
            get { return Data.Get<uint>("ChannelMask"); }
        }

        public virtual IList<IFlexRayFrameItem> FlexRayFrames
        {
            get { return Data.Get<IList<IFlexRayFrameItem>>("FlexRayFrames"); }
        }
    }
}
