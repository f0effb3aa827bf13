using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

// Import VECTOR FUNCTIONBUS communication objects
using ZenraRo.FunctionBus;

/// <summary>
///  Namespace for FUNCTIONBUS symbol access facilities.
/// </summary>
namespace Vector.SymbolAccess
{
    /// <summary>
    ///  FunctionBus StringDataType item.
    /// </summary>
    internal class VFunctionBusStringDataTypeItem : VFunctionBusSimpleDataTypeItem,
        IFunctionBusStringDataTypeItem
    {
        /// <summary>
        ///  Creates a new instance of this object.
        /// </summary>
        /// <param name="item">The FUNCTIONBUS StringDataType.</param>
        public VFunctionBusStringDataTypeItem(IStringDataType item) :
            base(item)
        {
            // The field is assigned before the null check, so a null item reaches the base
            // constructor before this constructor throws.
            this.mFunctionBusStringDataType = item;

            // Check the parameters
            if (item == null)
            {
                // ERROR: THIS ENTITY MUST NOT BE NULL
                throw new System.ArgumentNullException("item");
            }
        }

        /// <summary>
        ///  Gets the FunctionBus StringDataType.
        /// </summary>
        /// <returns>The FunctionBus StringDataType.</returns>
        internal virtual IStringDataType GetFunctionBusStringDataType()
        {
            return this.mFunctionBusStringDataType;
        }

        /// <summary>
        ///  Dispose the local managed variables. Each derived class is
        ///  responsible for disposal of their local objects.
        /// </summary>
        /// <param name="disposing">True, if called from Dispose(), otherwhise no.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
        {
            // The reference is cleared on every call with disposing true; repeated disposal just
            // clears it again and forwards to the base.
            if (disposing)
            {
                try
                {
                    // Set the managed objects to null
                    this.mFunctionBusStringDataType = null;
                }
                finally
                {
                    // Putting the base call in finally guarantees the base class is disposed even
                    // if clearing the field throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    // On the finalizer path there are no managed fields to clear; only the base
                    // class is disposed.
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        ///  Holds the FunctionBus StringDataType.
        /// </summary>
        private IStringDataType mFunctionBusStringDataType;
    }
}
