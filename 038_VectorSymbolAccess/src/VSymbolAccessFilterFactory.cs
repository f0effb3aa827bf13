/*
 * Holds an unmanaged symbol access pointer for a filter factory. The pointer is stored as given,
 * with no null check, and disposal does no work and does not clear it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;

using SymbolAccess;



namespace Vector.SymbolAccess
{
    public class VSymbolAccessFilterFactory : IDisposable
    {
        #region Members

            private unsafe global::SymbolAccess.ISymbolAccess* mSymbolAccess;

        #endregion

        #region Construction / Destruction

            unsafe public VSymbolAccessFilterFactory(global::SymbolAccess.ISymbolAccess* symbolAccess)
            {
                // Kept exactly as passed; the factory neither validates nor replaces it anywhere
                // in this class.
                mSymbolAccess = symbolAccess;
            }

        #endregion

        #region IDisposable Members

            #region Public

                #region Methods
                    protected virtual void Dispose(bool disposing)
                    {
                        // The disposing branch is empty and there is no else branch, so no call to
                        // Dispose touches mSymbolAccess.
                        if (disposing)
                        {
                            // dispose managed objects
                        }
                    }

                    /// <summary>
                    /// dispose derived and base class
                    /// </summary>
                    public void Dispose()
                    {
                        Dispose(true);
                        GC.SuppressFinalize(this);
                    }
                #endregion
            #endregion
        #endregion
    }
}
