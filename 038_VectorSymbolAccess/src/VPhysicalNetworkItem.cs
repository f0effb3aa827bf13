/*
 * Wraps a native pointer to a SymbolAccess physical-network item behind the managed
 * IPhysicalNetworkItem interface. It reports the fixed symbol type kPhysicalNetwork, a null icon
 * and IPhysicalNetworkItem as its interface type. Internal callers reach the raw pointer through
 * GetPhysicalNetworkItem. Dispose(true) calls ReleaseNativeItem and then suppresses finalization.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace Vector.SymbolAccess
{
    internal unsafe partial class VPhysicalNetworkItem : IPhysicalNetworkItem
    {
        bool mIsDisposed;
        /// <summary>
        /// Unmanaged network item, returned unchanged by GetPhysicalNetworkItem.
        /// </summary>
        global::SymbolAccess.IPhysicalNetworkItem* mPhysicalNetwork;

        #region .ctor & Dtor

        void InitializeComponent()
        {
        }

        #endregion

        #region IVSymbolItem Members

        public virtual VSymbolType SymbolType
        {
            get { return VSymbolType.kPhysicalNetwork; }
        }

        public virtual Icon Icon
        {
            get
            {
                // No icon is supplied for physical networks.
                return null;
            }
        }

        #endregion

        #region IVSymbolItemWithInterface Members

        public virtual Type InterfaceType
        {
            get { return typeof(IPhysicalNetworkItem); }
        }

        #endregion

        #region IVInternal Members

        internal virtual global::SymbolAccess.IPhysicalNetworkItem* GetPhysicalNetworkItem()
        {
            return mPhysicalNetwork;
        }

        #endregion

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // When disposing is false, nothing is called.
            if (disposing)
                ReleaseNativeItem();
        }

        public void Dispose() // implements IDisposable
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
