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
    ///  FunctionBus PDUFEP item.
    /// </summary>
    internal class VFunctionBusPDUFunctionalEndPointItem : VFunctionBusFunctionalEndPointItem,
        IFunctionBusPDUFunctionalEndPointItem
    {
        /// <summary>
        ///  Creates a new instance of this object.
        /// </summary>
        /// <param name="item">The FUNCTIONBUS PDUFEP.</param>
        public VFunctionBusPDUFunctionalEndPointItem(IPDUFEP item) :
            base(item)
        {
            // The field is assigned before the null check, so a null item reaches the base
            // constructor before this constructor throws.
            this.mFunctionBusPDUFunctionalEndPoint = item;

            // Check the parameters
            if (item == null)
            {
                // ERROR: THIS ENTITY MUST NOT BE NULL
                throw new System.ArgumentNullException("item");
            }
        }

        /// <summary>
        ///  Gets the FunctionBus PDUFEP.
        /// </summary>
        /// <returns>The FunctionBus PDUFEP.</returns>
        internal virtual IPDUFEP GetFunctionBusPDUFunctionalEndPoint()
        {
            return this.mFunctionBusPDUFunctionalEndPoint;
        }

        /// <summary>
        ///  Dispose the local managed variables. Each derived class is
        ///  responsible for disposal of their local objects.
        /// </summary>
        /// <param name="disposing">True, if called from Dispose(), otherwhise no.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Set the managed objects to null
                    if (!this.mIsDisposed)
                    {
                        // The clearing runs at most once, because the flag is set right after and
                        // checked before.
                        this.mFunctionBusPDUFunctionalEndPoint = null;
                        // The flag is set here, before the base class runs, so the base Dispose
                        // sees the item as already disposed.
                        this.mIsDisposed = true;
                    }
                }
                finally
                {
                    // The base call runs on every call, including repeated ones, regardless of the
                    // flag.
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
                    // On the finalizer path the flag is left unchanged and only the base class is
                    // disposed.
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        ///  Holds the FunctionBus PDUFEP.
        /// </summary>
        private IPDUFEP mFunctionBusPDUFunctionalEndPoint;
    }
}
