using System.Runtime.InteropServices;
using System;

using SymbolAccess;

namespace Vector.SymbolAccess
{
    internal partial class VCOMdbLibConfigurator : ICOMdbLibConfigurator
    {
        // Define a destructor for the class.
       ~VCOMdbLibConfigurator()
        {
            // Call Dispose with false.  Since it is a destructor, call to Dispose should not be user-initiated.
            Dispose(false);
        }

        // Construct the object.
        public unsafe VCOMdbLibConfigurator(global::SymbolAccess.ICOMdbLibConfigurator* configurator)
        {
            mCOMdbLibConfigurator = configurator;
            mIsDisposed = false;
        }

        /// <summary>
        /// The set function for the database manager initialization has no implementation here
        /// and reports E_NOTIMPL.
        /// </summary>
        //------------------------------------------------------------------------------------------
        public virtual int SetManager(object dbManager)
        {
            // Any manager is refused: the E_NOTIMPL HRESULT is returned whatever dbManager holds,
            // and nothing is stored.
            return unchecked((int)0x80004001);
        }

        /// <summary>
        /// Releases the native configurator, either on explicit disposal or on finalization.
        /// </summary>
        //------------------------------------------------------------------------------------------
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Free unmanaged resources
                DisposeUnmanagedResources();
            }
            else
            {
                // Free the unmanaged objects
                FreeUnmanagedResources();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed only after Dispose(true) has finished, so it never runs
            // again after explicit disposal.
            GC.SuppressFinalize(this);
        }

        private unsafe void DisposeUnmanagedResources()
        {
            // Repeated Dispose calls do nothing once the flag is set.
            if (!mIsDisposed)
            {
                //
                // close the databases in any case
                // and release the configurator afterwards
                //
                CloseDatabases();

                if (!mIsDisposed)
                {
                    mCOMdbLibConfigurator = null;
                }

                // The flag is set only after CloseDatabases returns, so an exception there leaves
                // the object marked as not disposed.
                mIsDisposed = true;
            }
        }

        private unsafe void FreeUnmanagedResources()
        {
            if (!mIsDisposed)
            {
                // Finalization only drops the pointer. The databases are not closed here and
                // mIsDisposed stays false.
                mCOMdbLibConfigurator = null;
            }
        }

    private unsafe global::SymbolAccess.ICOMdbLibConfigurator* mCOMdbLibConfigurator;
    private bool mIsDisposed;
    }
}
