using System;
using ZenraRo.SystemVariables;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Implemenation of a PDUGroup item.
    /// </summary>
    partial class VPDUGroupItem : IPDUGroupItem
    {
        #region Private members

        /// <summary>
        /// Flag to indicate if the object is disposed (see IDisposable)
        /// </summary>
        private bool mIsDisposed = false;

        /// <summary>
        /// The AUTOSAR PDUGroup object.
        /// </summary>
        private unsafe global::SymbolAccess.IPDUGroupItem* mPDUGroup = null;

        #endregion
        #region C'tors & D'tors

        /// <summary>
        /// Stores the native PDU group pointer and rejects null with an exception, so every
        /// instance that gets constructed holds a non-null pointer.
        /// </summary>
        public unsafe VPDUGroupItem(global::SymbolAccess.IPDUGroupItem* group)
        {
            mPDUGroup = group;

            if (group == null)
            {
                throw new Exception("PDUGroup is NULL.");
            }
        }

        #endregion
        #region Properties

        public virtual VSymbolType SymbolType
        {
            get { return VSymbolType.kPDUGroup; }
        }

        public virtual System.Drawing.Icon Icon
        {
            get { return null; }
        }

        public virtual System.Type InterfaceType
        {
            get { return typeof(IPDUGroupItem); }
        }

        #endregion
        #region internal methods

        /// <summary>
        /// Returns the pointer exactly as passed to the constructor. Dispose only sets the flag, so
        /// the same pointer is still returned after disposal.
        /// </summary>
        internal virtual unsafe global::SymbolAccess.IPDUGroupItem* GetPDUGroupItem()
        {
            return mPDUGroup;
        }

        #endregion
        #region IDisposable Member

        /// <summary>
        /// provides a destructor equivalent for unmanaged resources cleanup.
        /// </summary>
        /// <param name="isDisposing">true if the method is directly called from Dispose()</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean isDisposing)
        {
            // Only the explicit Dispose() path does any work. With isDisposing false this method
            // does nothing.
            if (isDisposing)
            {
                #region " This part is called directly from Disose() (called by the user) "
                // Repeated Dispose() calls return here, so the flag is set only once.
                if (mIsDisposed)
                {
                    return;
                }

                mIsDisposed = true;

                #endregion
            }
        }

        /// <summary>
        /// This dispose method is described in the .NET Framework Developer's Guide (see topic "Overriding Dispose(Boolean)").
        /// Calling this method implicitly calles the non-public Dispose() method first.
        /// After calling Dispose the COM object wrapper cannot be used any more.
        /// </summary>
        public void Dispose()
        {
            // Standar implementation:
            System.GC.SuppressFinalize(this);
            Dispose(true);
        }

        #endregion
    }
}
