/*
 * Wraps an unmanaged service item pointer as an IServiceItem, and a null pointer makes the
 * constructor throw. The properties return a fixed symbol type, a null icon and the interface
 * type, and the internal getter hands out the raw pointer. Dispose(true) calls
 * ReleaseManagedResources and nothing else.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;

using SymbolAccess;

namespace Vector.SymbolAccess
{
    partial class VServiceItem : IServiceItem
    {
        #region Members

            bool mIsDisposed;

            private unsafe global::SymbolAccess.IServiceItem* mService;
        #endregion

        #region Construction / Destruction

            unsafe public VServiceItem(global::SymbolAccess.IServiceItem* service)
            {
                mIsDisposed = false;
                mService = service;

                // The check comes after the assignment, but the plain Exception thrown here aborts
                // construction, so no instance wraps null.
                if (service == null)
                {
                    throw new Exception("Service is NULL.");
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                // With disposing false, as from a finalizer, nothing runs. mIsDisposed is not set
                // in this method.
                if (disposing)
                {
                    ReleaseManagedResources();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        #endregion

        #region Interface

            public virtual VSymbolType SymbolType
            {
                get
                {
                    return VSymbolType.kService;
                }
            }


            public virtual Icon Icon
            {
                get
                {
                    return null;
                }
            }

            public virtual System.Type InterfaceType
            {
                get
                {
                    return typeof(IServiceItem);
                }
            }

            /// <summary>
            /// Returns the stored pointer, with no check of mIsDisposed.
            /// </summary>
            unsafe internal virtual global::SymbolAccess.IServiceItem* GetServiceItem()
            {
                return mService;
            }
                  
            #region member functions of IHasChildren

                #region member functions of IName

                #endregion
            #endregion
        #endregion
    }
}
