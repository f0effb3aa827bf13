/*
 * Wraps an unmanaged service parameter item pointer as an IServiceParameterItem, and a null
 * pointer makes construction fail. The properties return a fixed symbol type, a null icon and the
 * interface type, and the internal getter exposes the raw pointer. Dispose(true) calls
 * ReleaseManagedResources; with disposing false nothing runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;

using SymbolAccess;

namespace Vector.SymbolAccess
{
    partial class VServiceParameterItem : IServiceParameterItem
    {
        #region Members

            bool mIsDisposed;
            /// <summary>
            /// Neither list is assigned in the constructor, so both start as null.
            /// </summary>
            private System.Collections.Generic.IList<Int64> mDimensionUpperBounds;
            private System.Collections.Generic.IList<string> mEventGroups;

            private unsafe global::SymbolAccess.IServiceParameterItem* mServiceParameter;
        #endregion

        #region Construction / Destruction

            unsafe public VServiceParameterItem(global::SymbolAccess.IServiceParameterItem* serviceParameter)
            {
                mIsDisposed = false;
                mServiceParameter = serviceParameter;

                // Tested after the assignment, but the plain Exception thrown here aborts
                // construction, so an instance never holds a null pointer.
                if (serviceParameter == null)
                {
                    throw new Exception("ServiceParameter is NULL.");
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                // Only this branch does work, and mIsDisposed is not changed here.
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
                    return VSymbolType.kServiceParameter;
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
                    // Reports the interface type rather than the concrete class.
                    return typeof(IServiceParameterItem);
                }
            }

            /// <summary>
            /// Returns the pointer as stored, without consulting mIsDisposed.
            /// </summary>
            unsafe internal virtual global::SymbolAccess.IServiceParameterItem* GetServiceParameterItem()
            {
                return mServiceParameter;
            }
                  
            #region member functions of IHasChildren

                #region member functions of IName

                #endregion
            #endregion
        #endregion
    }
}
