/*
 * Owns an unmanaged parameter server configurator pointer and cleans up in a fixed order on
 * disposal. Dispose(true) calls CloseParameterDatabases, then CloseCtrlVarDatabases, then clears
 * the pointer and marks the object disposed, so repeated calls do nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;

using SymbolAccess;

namespace Vector.SymbolAccess
{
    partial class VParameterServerConfigurator : IParameterServerConfigurator
    {
        #region Members

        private unsafe global::SymbolAccess.IParameterServerConfigurator* mParameterServerConfigurator;
        private bool mIsDisposed;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// The pointer is stored exactly as passed, without a null check.
        /// </summary>
        unsafe public VParameterServerConfigurator(global::SymbolAccess.IParameterServerConfigurator* configurator)
        {
            mParameterServerConfigurator = configurator;
            mIsDisposed = false;
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!mIsDisposed)
                {
                    // Both close calls run while the pointer is still set; it is cleared only
                    // after they return.
                    CloseParameterDatabases();
                    CloseCtrlVarDatabases();

                    if (!mIsDisposed)
                    {
                        #region bFinalizerInDotNet.Opt
                        //Optimization (No access via pointer to "this" in cil-destructor after disposing is done)
                        mParameterServerConfigurator = null;
                        #endregion
                    }
                    mIsDisposed = true;
                }
            }
            else
            {
                // This is the finalizer path. It only clears the pointer; it calls neither close
                // method and does not set mIsDisposed.
                if (!mIsDisposed)
                {
                    #region bFinalizerInDotNet.Opt
                    //Optimization (No access via pointer to "this" in cil-destructor after disposing is done)
                    mParameterServerConfigurator = null;
                    #endregion
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
