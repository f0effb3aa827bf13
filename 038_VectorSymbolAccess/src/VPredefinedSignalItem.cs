/*
 * Wraps an unmanaged predefined signal item pointer as an IPredefinedSignalItem. The constructor
 * rejects a null pointer, and the interface properties return fixed values for this symbol kind.
 * The internal getter hands the raw pointer to other code, and disposal delegates to
 * ReleaseManagedResources.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;

using SymbolAccess;

namespace Vector.SymbolAccess
{
    partial class VPredefinedSignalItem : IPredefinedSignalItem
    {
        #region Members

            bool mIsDisposed;

            private unsafe global::SymbolAccess.IPredefinedSignalItem* mPredefinedSignal;

        #endregion

        #region Construction / Destruction

            unsafe public VPredefinedSignalItem(global::SymbolAccess.IPredefinedSignalItem* predefinedSignal)
            {
                mIsDisposed = false;
                mPredefinedSignal = predefinedSignal;

                // The check comes after the assignment, but the throw aborts construction, so no
                // instance ever holds a null pointer. The exception raised is a plain Exception,
                // not ArgumentNullException.
                if (mPredefinedSignal == null)
                {
                    throw new Exception("PredefinedSignal is NULL.");
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                // Only the disposing path does any work; a call with disposing false does nothing.
                // mIsDisposed is not changed in this method.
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
                    return VSymbolType.kPredefinedSignal;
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
                    return typeof(IPredefinedSignalItem);
                }
            }

            /// <summary>
            /// Returns the stored pointer as is; nothing here checks mIsDisposed.
            /// </summary>
            unsafe internal virtual global::SymbolAccess.IPredefinedSignalItem* GetPredefinedSignalItem()
            {
                return mPredefinedSignal;
            }
                  
            #region member functions of IHasChildren

                #region member functions of IName

                #endregion
            #endregion
        #endregion
    }
}
