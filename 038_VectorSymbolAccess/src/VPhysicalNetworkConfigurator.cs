/*
 * Owns an unmanaged physical network configurator pointer and cleans it up once on disposal.
 * Dispose(true) calls RemovePhysicalNetworks, then clears the pointer and sets mIsDisposed, so any
 * further Dispose call skips all work.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;

using SymbolAccess;


namespace Vector.SymbolAccess
{
    partial class VPhysicalNetworkConfigurator : IPhysicalNetworkConfigurator
    {
        #region Members

        private unsafe global::SymbolAccess.IPhysicalNetworkConfigurator* mPhysicalNetworkConfigurator;
        private bool mIsDisposed;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Stores the pointer exactly as passed, with no null check.
        /// </summary>
        unsafe public VPhysicalNetworkConfigurator(global::SymbolAccess.IPhysicalNetworkConfigurator* configurator)
        {
            mPhysicalNetworkConfigurator = configurator;
            mIsDisposed = false;
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!mIsDisposed)
                {
                    // Runs while the pointer is still set; the pointer is cleared only afterwards.
                    RemovePhysicalNetworks();

                    if (!mIsDisposed)
                    {
                        #region bFinalizerInDotNet.Opt
                        //Optimization (No access via pointer to "this" in cil-destructor after disposing is done)
                        mPhysicalNetworkConfigurator = null;
                        #endregion
                    }
                    mIsDisposed = true;
                }
            }
            else
            {
                // This is the finalizer path. It clears the pointer but neither removes networks
                // nor sets mIsDisposed, so the removal happens only through Dispose(true).
                if (!mIsDisposed)
                {
                    #region bFinalizerInDotNet.Opt
                    //Optimization (No access via pointer to "this" in cil-destructor after disposing is done)
                    mPhysicalNetworkConfigurator = null;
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
