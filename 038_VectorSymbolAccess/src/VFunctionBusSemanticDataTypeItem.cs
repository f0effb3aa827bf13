/*
 * Wraps a function bus semantic data type object behind the IFunctionBusSemanticDataTypeItem
 * interface. The constructor stores the wrapped object and rejects null. The display and key
 * properties all return fixed values (empty strings, a null icon, zero, no children), so the
 * wrapped object itself is reachable only through the internal getter. Dispose(true) drops that
 * reference once, and afterwards the getter returns null.
 */
using System;
using System.Linq;
using System.Drawing;
namespace Vector.SymbolAccess
{
    class VFunctionBusSemanticDataTypeItem : IFunctionBusSemanticDataTypeItem
    {
        #region members

            protected bool mIsDisposed = false;
            private ZenraRo.FunctionBus.ISemanticDataType mFunctionBusSemanticDataType;
#endregion 

        #region Construction / Destruction

            public VFunctionBusSemanticDataTypeItem(ZenraRo.FunctionBus.ISemanticDataType item)
            {
                mIsDisposed = false;
                mFunctionBusSemanticDataType = item;
                // The reference is stored before this check, but the throw ends construction, so
                // callers never receive an instance that wraps null.
                if (item == null)
                {
                    throw new ArgumentNullException("item");
                }
            }


        protected virtual void Dispose(bool disposing )
        {
            // mIsDisposed is set only inside the disposing branch. A call with disposing false
            // leaves it false, so a later Dispose() still clears the reference; a second Dispose()
            // does nothing.
            if( !mIsDisposed )
            {
                try
                {
                    if (disposing)
                    {
                        // dispose managed objects
                        mFunctionBusSemanticDataType = null;
                        mIsDisposed = true;
                    }
                }
                finally
                {
                    // dispose unmanaged resources
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Interface
            public virtual string UniqueKey
            {
                get
                {
                    return string.Empty;
                }
            }

            public virtual VSymbolType SymbolType
            {get { 
                return VSymbolType.kFunctionBusSemanticDataType; 
            }
            }
            
            public virtual string Name
            {
                get
                {
                    return string.Empty;
                }
            }

            public virtual string Comment
            {
                get
                {
                    return string.Empty;
                }
            }

            public virtual Icon Icon
            {
                get
                {
                    return null;
                }
            }

            public virtual Type InterfaceType
            {
                get
                {
                    // Returns the interface type, not the concrete class, so code that checks
                    // InterfaceType sees every instance as IFunctionBusSemanticDataTypeItem.
                    return typeof(IFunctionBusSemanticDataTypeItem);
                }
            }

            ////////////////////////////
            // IHasChildren

            public virtual bool HasChildren(VSymbolType type)
            {
                // Returns false for any requested symbol type, so this item never reports
                // children.
                return false;
            }

            #region Implementation of IDisplayName
            // DisplayName & DisplayId must be public, since they will get called from within CANoe.

            public virtual string DisplayName
            {
                get
                {
                    return string.Empty;
                }
            }

            public virtual string FullyQualifiedName
            {
                get
                {
                    return string.Empty;
                }
            }


            // DisplayId, which can be used by the design to sort items 
            public virtual Int32 DisplayId
            {
                get
                {
                    return 0; // default
                }
            }
            #endregion

            /// <summary>
            /// Returns the wrapped object, or null once Dispose(true) has run, so callers must
            /// handle null after disposal.
            /// </summary>
            internal virtual ZenraRo.FunctionBus.ISemanticDataType GetFunctionBusSemanticDataType()
            {
                return mFunctionBusSemanticDataType;
            }


        #endregion
    }
}
