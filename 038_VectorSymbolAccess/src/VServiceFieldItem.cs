/*
 * Wraps an unmanaged service field item pointer as an IServiceFieldItem, and construction fails on
 * a null pointer. The properties give a fixed symbol type, a null icon and the interface type, and
 * the internal getter returns the raw pointer. Dispose(true) calls ReleaseManagedResources;
 * disposing false does nothing.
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
    partial class VServiceFieldItem : IServiceFieldItem
    {
        #region Members

            bool mIsDisposed;
            /// <summary>
            /// Neither list is set in the constructor, so both start as null until other code
            /// assigns them.
            /// </summary>
            private System.Collections.Generic.IList<Int64> mDimensionUpperBounds;
            private System.Collections.Generic.IList<string> mEventGroups;

            private unsafe global::SymbolAccess.IServiceFieldItem* mServiceField;
        #endregion

        #region Construction / Destruction

            unsafe public VServiceFieldItem(global::SymbolAccess.IServiceFieldItem* serviceField)
            {
                mIsDisposed = false;
                mServiceField = serviceField;

                // The field is assigned first, but the plain Exception thrown here ends
                // construction, so no instance ever holds a null pointer.
                if (serviceField == null)
                {
                    throw new Exception("ServiceField is NULL.");
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                // Only this branch does work, and mIsDisposed is left unchanged here.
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
                    return VSymbolType.kServiceField;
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
                    // Reports the interface type, not the concrete class.
                    return typeof(IServiceFieldItem);
                }
            }

            /// <summary>
            /// Returns the stored pointer without consulting mIsDisposed.
            /// </summary>
            unsafe internal virtual global::SymbolAccess.IServiceFieldItem* GetServiceFieldItem()
            {
                return mServiceField;
            }
                  
            #region member functions of IHasChildren

                #region member functions of IName

                #endregion
            #endregion
        #endregion
    }
}
