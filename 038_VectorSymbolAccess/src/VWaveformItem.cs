/*
 * Wraps a native pointer to a SymbolAccess waveform item behind the managed IWaveformItem
 * interface. It reports kWaveform as the symbol type, a null icon and IWaveformItem as the
 * interface type. HasChildren is false for every symbol type. GetWaveformItem hands the stored
 * pointer to internal code. Dispose runs ReleaseNativeItem only when called with disposing true,
 * and then suppresses finalization.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace Vector.SymbolAccess
{
    internal unsafe partial class VWaveformItem : IWaveformItem
    {
        bool mIsDisposed;
        /// <summary>
        /// Native waveform item wrapped here, returned as is by GetWaveformItem.
        /// </summary>
        global::SymbolAccess.IWaveformItem* mWaveformItem;

        #region .ctor & Dtor

        void InitializeComponent()
        {
        }

        #endregion

        #region IVSymbolItem Members

        public virtual VSymbolType SymbolType
        {
            get { return VSymbolType.kWaveform; }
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
            get { return typeof(IWaveformItem); }
        }

        #endregion

        #region IWaveformItem Members

        public virtual bool HasChildren(VSymbolType type)
        {
            // The result is constant, so waveforms always appear as leaf symbols.
            return false;
        }

        #endregion

        #region IVInternal Members

        internal virtual global::SymbolAccess.IWaveformItem* GetWaveformItem()
        {
            return mWaveformItem;
        }

        #endregion

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseNativeItem();
        }

        public void Dispose() // implements IDisposable
        {
            // ReleaseNativeItem runs first, then the GC is told that no finalizer run is needed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
