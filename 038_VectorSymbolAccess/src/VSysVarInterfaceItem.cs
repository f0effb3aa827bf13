/*
 * Wraps an unmanaged SysVar interface item pointer as an ISysVarInterfaceItem. The properties
 * report a fixed symbol type, a null icon and the interface type, and the internal getter returns
 * the raw pointer. Dispose(true) calls ReleaseManagedResources; disposing false does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;

using SymbolAccess;

namespace Vector.SymbolAccess
{
    partial class VSysVarInterfaceItem : ISysVarInterfaceItem
    {
        #region Members

            private bool mIsDisposed;

            private unsafe global::SymbolAccess.ISysVarInterfaceItem* mSysVarInterface;
        #endregion

        #region Construction / Destruction

            protected virtual void Dispose(bool disposing)
            {
                // Only the disposing path calls ReleaseManagedResources, and mIsDisposed is not
                // changed in this method.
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
            // IImage/IUniqueKey
            public virtual VSymbolType SymbolType
            {
                get
                {
                    return VSymbolType.kSysVarInterface;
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
                    return typeof(ISysVarInterfaceItem);
                }
            }

            /// <summary>
            /// Returns the stored pointer as is, without consulting mIsDisposed.
            /// </summary>
            unsafe internal virtual global::SymbolAccess.ISysVarInterfaceItem* GetSysVarInterfaceItem()
            {
                return mSysVarInterface;
            }
        #endregion
    }
}
