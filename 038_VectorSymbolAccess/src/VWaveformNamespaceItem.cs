/*
 * Wraps a native pointer to a SymbolAccess waveform-namespace item behind the managed
 * IWaveformNamespaceItem interface. Its properties return fixed values: the kWaveformNamespace
 * symbol type, no icon and IWaveformNamespaceItem as the interface type. HasChildren returns false
 * for every type argument, even though the item is a namespace. Internal callers reach the native
 * pointer through GetWaveformNamespaceItem. Dispose(true) calls ReleaseNativeItem and then
 * suppresses finalization.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace Vector.SymbolAccess
{
    internal unsafe partial class VWaveformNamespaceItem : IWaveformNamespaceItem
    {
        bool mIsDisposed;
        /// <summary>
        /// Unmanaged namespace item, passed unchanged to internal callers.
        /// </summary>
        global::SymbolAccess.IWaveformNamespaceItem* mWaveformNamespaceItem;

        #region .ctor & Dtor

        void InitializeComponent()
        {
        }

        #endregion

        #region IVSymbolItem Members

        public virtual VSymbolType SymbolType
        {
            get { return VSymbolType.kWaveformNamespace; }
        }

        public virtual Icon Icon
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region IVSymbolItemWithInterface Members

        public virtual Type InterfaceType
        {
            get { return typeof(IWaveformNamespaceItem); }
        }

        #endregion

        #region IWaveformNamespaceItem Members

        public virtual bool HasChildren(VSymbolType type)
        {
            // The result is constant and does not depend on the type argument.
            return false;
        }

        #endregion

        #region IVInternal Members

        internal virtual global::SymbolAccess.IWaveformNamespaceItem* GetWaveformNamespaceItem()
        {
            return mWaveformNamespaceItem;
        }

        #endregion

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The explicit path is the only one that calls ReleaseNativeItem.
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
