/*
 * Wraps an unmanaged service event item pointer as an IServiceEventItem and rejects a null pointer
 * at construction. The properties report a fixed symbol type, a null icon and the interface type,
 * and the internal getter exposes the raw pointer. Dispose(true) calls ReleaseManagedResources;
 * with disposing false nothing happens.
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
    partial class VServiceEventItem : IServiceEventItem
    {
        #region Members

            bool mIsDisposed;

            /// <summary>
            /// Not assigned in the constructor, so it starts as null.
            /// </summary>
            private System.Collections.Generic.IList<string> mEventGroups;

            private unsafe global::SymbolAccess.IServiceEventItem* mServiceEvent;
        #endregion

        #region Construction / Destruction

            unsafe public VServiceEventItem(global::SymbolAccess.IServiceEventItem* serviceEvent)
            {
                mIsDisposed = false;
                mServiceEvent = serviceEvent;

                // Tested after the field is set, but the plain Exception thrown here ends
                // construction, so an instance never wraps null.
                if (serviceEvent == null)
                {
                    throw new Exception("ServiceEvent is NULL.");
                }
            }

            protected virtual void Dispose(bool disposing)
            {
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
                    return VSymbolType.kServiceEvent;
                }
            }


            public virtual Icon Icon
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Reports the interface type rather than the concrete class.
            /// </summary>
            public virtual System.Type InterfaceType
            {
                get
                {
                    return typeof(IServiceEventItem);
                }
            }

            /// <summary>
            /// Returns the pointer as stored, without checking mIsDisposed.
            /// </summary>
            unsafe internal virtual global::SymbolAccess.IServiceEventItem* GetServiceEventItem()
            {
                return mServiceEvent;
            }
                  
            #region member functions of IHasChildren

                #region member functions of IName

                #endregion
            #endregion
        #endregion
    }
}
