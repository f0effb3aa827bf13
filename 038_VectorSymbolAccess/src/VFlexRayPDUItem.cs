/*
 * Wraps a native FlexRay PDU pointer as a managed symbol. It reports the PDU symbol type, gives
 * IPDUItem as its interface type, has no icon, and returns the raw pointer to internal callers. On
 * disposal it runs managed or unmanaged cleanup by the flag and then always calls the base class
 * with that flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using VCTypeLib;

namespace Vector.SymbolAccess
{
    partial class VFlexRayPDUItem : VPDUItem, IFlexRayPDUItem
    {
        #region Private Member
        unsafe global::SymbolAccess.IFlexRayPDUItem* mFlexRayPDU;
        /// <summary>
        /// Two frame lists, one typed through the general frame interface and one through the
        /// FlexRay-specific interface.
        /// </summary>
        IList<IFrameItem> mFrames;
        IList<IFlexRayFrameItem> mFlexRayFrames;
        #endregion

        #region Private Methods
        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }

        #endregion

        #region VSymbol overrides
        public override VSymbolType SymbolType
        {
            get { return VSymbolType.kPDU; }
        }

        public override System.Drawing.Icon Icon
        {
            get { return null; }
        }

        public override System.Type InterfaceType
        {
            get { return typeof(IPDUItem); }
        }

        #endregion

        #region VFlexRayPDUItem Members
        /// <summary>
        /// Returns the stored native pointer unchanged and unchecked; being virtual, a derived type
        /// may supply another.
        /// </summary>
        internal virtual unsafe global::SymbolAccess.IFlexRayPDUItem* GetFlexRayPDUItem()
        {
            return mFlexRayPDU;
        }

        #endregion

        #region VSymbol overrides
        protected override void Dispose(bool disposing)
        {
            // Cleanup sits inside try so that the finally still passes the same flag to
            // base.Dispose if cleanup throws.
            if (disposing)
            {
                try
                {
                    DisposeManaged();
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
                    DisposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
}
