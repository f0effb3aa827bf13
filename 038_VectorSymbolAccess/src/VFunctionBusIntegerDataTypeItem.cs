/*
 * Wraps an IIntegerDataType for the symbol-access layer, keeping a typed reference alongside what
 * the simple data type base class receives. The constructor rejects a null item,
 * GetFunctionBusIntegerDataType returns the kept reference, and Dispose(true) drops it before
 * letting the base class clean up.
 */
using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    internal class VFunctionBusIntegerDataTypeItem : VFunctionBusSimpleDataTypeItem, IFunctionBusIntegerDataTypeItem
    {
        private IIntegerDataType mFunctionBusIntegerDataType;

        public VFunctionBusIntegerDataTypeItem(IIntegerDataType item)
            : base(item)
        {
            mFunctionBusIntegerDataType = item;
            // The base constructor has already run, so if the null check throws, the finally block
            // disposes the base part before the ArgumentNullException leaves the constructor.
            bool ctorOk = false;
            try
            {
                if (item == null)
                    throw new ArgumentNullException("item");
                ctorOk = true;
            }
            finally
            {
                if (!ctorOk)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Returns null after Dispose(true).
        /// </summary>
        internal virtual IIntegerDataType GetFunctionBusIntegerDataType()
        {
            return mFunctionBusIntegerDataType;
        }

        #region IDisposable Members

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    mFunctionBusIntegerDataType = null;
                }
                finally
                {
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
                    base.Dispose(false);
                }
            }
        }

        #endregion
    }
}
