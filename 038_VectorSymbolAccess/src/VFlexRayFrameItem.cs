/*
 * Wraps a native FlexRay frame pointer as a managed symbol. It reports the frame symbol type,
 * gives IFrameItem as its interface type, has no icon, and hands the raw pointer to internal
 * callers. On disposal it picks managed or unmanaged cleanup by the flag, then always reaches the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using VCTypeLib;

namespace Vector.SymbolAccess
{
    partial class VFlexRayFrameItem : VFrameItem, IFlexRayFrameItem
    {
        #region Private Member
        /// <summary>
        /// Raw native pointer, handed out to internal callers through GetFlexRayFrameItem.
        /// </summary>
        unsafe global::SymbolAccess.IFlexRayFrameItem* mFlexRayFrame;
        private List<INodeItem> mTxNodes;
        private List<INodeItem> mRxNodes;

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
            get { return VSymbolType.kFrame; }
        }

        public override System.Drawing.Icon Icon
        {
            get { return null; }
        }

        public override System.Type InterfaceType
        {
            get { return typeof(IFrameItem); }
        }

        #endregion

        #region VFlexRayFrameItem Members
        /// <summary>
        /// Returns the stored pointer as is, without checks; being virtual, a derived type may
        /// return a different pointer.
        /// </summary>
        internal virtual unsafe global::SymbolAccess.IFlexRayFrameItem* GetFlexRayFrameItem()
        {
            return mFlexRayFrame;
        }
        #endregion

        #region VSymbol overrides
        protected override void Dispose(bool disposing)
        {
            // The finally blocks make base.Dispose run with the same flag even if the cleanup step
            // throws.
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
