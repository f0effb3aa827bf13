/*
 * PDU symbol that reports the PDU symbol type, no icon and IPDUItem as its interface type, and
 * exposes its native PDU pointer through GetPDUItem. Dispose sets the FrameItems property to null
 * on the disposing path only. In both branches it then forwards to VFrameOrPDUItem, with true or
 * false matching the branch taken.
 */
namespace Vector.SymbolAccess
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal partial class VPDUItem : VFrameOrPDUItem, IPDUItem
    {
        private unsafe global::SymbolAccess.IPDUItem* mPDU;
        private IList<IFrameItem> mFrames;

        public override VSymbolType SymbolType
        {
            get { return VSymbolType.kPDU; }
        }

        public override Icon Icon
        {
            get { return null; }
        }

        public override Type InterfaceType
        {
            get { return typeof(IPDUItem); }
        }

        /// <summary>
        /// Returns the stored native pointer as it is, with no disposal check.
        /// </summary>
        unsafe internal virtual global::SymbolAccess.IPDUItem* GetPDUItem()
        {
            return mPDU;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // FrameItems is assigned inside try so that VFrameOrPDUItem is still disposed in
                // finally if the assignment throws.
                try
                {
                    //
                    // remove all references
                    //
                    FrameItems = null;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    //
                    // do not access managed resources!
                    //
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
