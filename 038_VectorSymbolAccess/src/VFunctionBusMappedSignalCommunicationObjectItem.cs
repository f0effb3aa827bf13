/*
 * Wraps an ISignal as a mapped signal communication object, handing it to the mapped communication
 * object base class and keeping the typed reference that GetFunctionBusSignal returns. A null
 * signal makes construction fail after the base part is disposed, and Dispose(true) nulls the
 * reference before the base class disposes.
 */
using System;

namespace Vector.SymbolAccess
{
    internal class VFunctionBusMappedSignalCommunicationObjectItem : VFunctionBusMappedCommunicationObjectItem, IFunctionBusMappedSignalCommunicationObjectItem
    {
        private ZenraRo.FunctionBus.ISignal mFunctionBusSignal;

        public VFunctionBusMappedSignalCommunicationObjectItem(ZenraRo.FunctionBus.ISignal item)
            : base(item)
        {
            mFunctionBusSignal = item;
            // Set only after the null check passes; otherwise the finally block disposes the base
            // part so the ArgumentNullException leaves no live half-built object.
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
        /// Returns null after Dispose(true) has cleared the reference.
        /// </summary>
        internal virtual ZenraRo.FunctionBus.ISignal GetFunctionBusSignal()
        {
            return mFunctionBusSignal;
        }

        #region IDisposable Members

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    mFunctionBusSignal = null;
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
