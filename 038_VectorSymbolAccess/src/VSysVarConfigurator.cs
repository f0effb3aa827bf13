using System.Runtime.InteropServices;
using System;

using SymbolAccess;

namespace Vector.SymbolAccess
{
    internal partial class VSysVarConfigurator : ISysVarConfigurator
    {
        // Define a destructor for the class.
    ~VSysVarConfigurator()
        {
            // Call Dispose with false.  Since it is a destructor, call to Dispose should not be user-initiated.
            Dispose(false);
        }

        // Construct the object.
        public unsafe VSysVarConfigurator(global::SymbolAccess.ISysVarConfigurator* configurator)
        {
            mSysVarConfigurator = configurator;
            // This stays false until a manager is available. Disposal removes the handler only
            // while it is true.
            mSysVarManagerAvailable = false;
            mIsDisposed = false;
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

        private void AddSysVarDefinitionsChangedEventHandler()
        {
            if (null != mSysVarManager)
            {
                // The subscription gives the manager a reference to this wrapper, which keeps the
                // wrapper from being finalized while the manager is reachable.
                mSysVarManager.SVDefinitionsChanged += new EventHandler(this.OnSysVarDefinitionsChanged);
            }
        }

        private void RemoveSysVarDefinitionsChangedEventHandler()
        {
            if (null != mSysVarManager)
            {
                // A new delegate with the same target and method compares equal, so this removes
                // the one added above. With no manager, both methods do nothing.
                mSysVarManager.SVDefinitionsChanged -= new EventHandler(this.OnSysVarDefinitionsChanged);
            }
        }

        private unsafe void DisposeUnmanagedResources()
        {
            if (!mIsDisposed)
            {
                //
                // close the databases in any case
                // and release the configurator afterwards
                //
                CloseDatabases();
                if (mSysVarManagerAvailable)
                {
                    RemoveSysVarDefinitionsChangedEventHandler();
                }

                if (!mIsDisposed)
                {
                    mSysVarConfigurator = null;
                }

                // This is set last, after the databases are closed and the handler removed, so
                // repeated calls do nothing.
                mIsDisposed = true;
            }
        }

        private unsafe void FreeUnmanagedResources()
        {
            if (!mIsDisposed)
            {
                // Finalization only drops the pointer. The databases are not closed here and the
                // handler is not removed.
                mSysVarConfigurator = null;
            }
        }

        private unsafe global::SymbolAccess.ISysVarConfigurator* mSysVarConfigurator;
        private ZenraRo.SystemVariables.ISystemVariablesManager mSysVarManager;
        private bool mSysVarManagerAvailable;
        private bool mIsDisposed;
    }
}
