using System;
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VPDUItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VPDUItem
    {
        internal VPDUItem(VNativeItem data)
            : base(data)
        {
        }

        public virtual IList<IFrameItem> Frames
        {
            get { return Data.Get<IList<IFrameItem>>("Frames"); }
        }

        public virtual bool IsSecuredIPDU
        {
            get { return Data.Get<bool>("IsSecuredIPDU"); }
        }

        /// <summary>
        /// The frames the PDU is sent in.
        /// </summary>
        internal IList<IFrameItem> FrameItems
        {
            get { return Data.Get<IList<IFrameItem>>("Frames"); }
            set { Data["Frames"] = value; }
        }
    }
}
