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
    ///  FunctionBus PDU communication object item.
    /// </summary>
    internal class VFunctionBusPDUCommunicationObjectItem : VFunctionBusCommunicationObjectItem,
        IFunctionBusPDUCommunicationObjectItem
    {
        /// <summary>
        ///  Creates a new instance of this object.
        /// </summary>
        /// <param name="item">The FUNCTIONBUS PDU.</param>
        /// <param name="role">The role of this communication object.</param>
        /// <param name="side">The side of this communication object.</param>
        public VFunctionBusPDUCommunicationObjectItem(IPDU item,
            VCORole role, VCOSide side) :
            base(item, role, side)
        {
            // The field is assigned before the null check, so a null item reaches the base
            // constructor along with the role and side before this constructor throws.
            this.mFunctionBusPDU = item;

            // Check the parameters
            if (item == null)
            {
                // ERROR: THIS ENTITY MUST NOT BE NULL
                throw new System.ArgumentNullException("item");
            }
        }


        /// <summary>
        ///  Gets the FunctionBus PDU.
        /// </summary>
        /// <returns>The FunctionBus PDU.</returns>
        internal virtual IPDU GetFunctionBusPDU()
        {
            return this.mFunctionBusPDU;
        }

        /// <summary>
        ///  Dispose the local managed variables. Each derived class is
        ///  responsible for disposal of their local objects.
        /// </summary>
        /// <param name="disposing">True, if called from Dispose(), otherwhise no.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
        {
            // Each call with disposing true clears the reference and forwards to the base; nothing
            // here guards against repeated calls.
            if (disposing)
            {
                try
                {
                    // Set the managed objects to null
                    this.mFunctionBusPDU = null;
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
        ///  Holds the FunctionBus PDU.
        /// </summary>
        private IPDU mFunctionBusPDU;
    }
}
