using System;

namespace Vector.SymbolAccess
{
    partial class VPredefinedEventItem : IPredefinedEventItem
    {
        #region Private members

        private bool mIsDisposed = false;
        
        /// <summary>
        /// The AUTOSAR PredefinedEvent object.
        /// </summary>
        private unsafe global::SymbolAccess.IPredefinedEventItem* mPredefinedEvent = null;

        #endregion
        #region C'tors & D'tors

        /// <summary>
        /// Stores the native predefined event pointer and rejects null with an exception, so every
        /// constructed instance holds a non-null pointer.
        /// </summary>
        public unsafe VPredefinedEventItem(global::SymbolAccess.IPredefinedEventItem* predefinedEvent)
        {
            mPredefinedEvent = predefinedEvent;

            if (mPredefinedEvent == null)
            {
                throw new Exception("PredefinedEvent is NULL.");
            }
        }

        #endregion
        #region Properties

        public virtual VSymbolType SymbolType
        {
            get { return VSymbolType.kPredefinedEvent; }
        }

        public virtual System.Drawing.Icon Icon
        {
            get { return null; }
        }

        public virtual System.Type InterfaceType
        {
            get { return typeof(IPredefinedEventItem); }
        }

        #endregion
        #region internal methods

        /// <summary>
        /// Returns the pointer exactly as passed to the constructor. Dispose only sets the flag, so
        /// the same pointer is still returned after disposal.
        /// </summary>
        internal virtual unsafe global::SymbolAccess.IPredefinedEventItem* GetPredefinedEventItem()
        {
            return mPredefinedEvent;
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
