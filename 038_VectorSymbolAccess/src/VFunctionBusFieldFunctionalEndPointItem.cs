using ZenraRo.FunctionBus;
using System;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Wraps a field endpoint and keeps its own typed reference to it, so callers get the IFieldFEP
    /// without casting the base item.
    /// </summary>
    internal class VFunctionBusFieldFunctionalEndPointItem : VFunctionBusFunctionalEndPointItem, IFunctionBusFieldFunctionalEndPointItem
    {
        private IFieldFEP mFunctionBusFieldFunctionalEndPoint;

        public VFunctionBusFieldFunctionalEndPointItem(IFieldFEP item)
            : base(item)
        {
            mFunctionBusFieldFunctionalEndPoint = item;
            // The null check runs after the base constructor, so the base has already taken the
            // null item; disposing the base before throwing releases whatever it set up, because a
            // throwing constructor hands no object back to dispose.
            if (item == null)
            {
                base.Dispose(true);
                throw new ArgumentNullException("item");
            }
        }

        #region Implementation of IDisposable

        /// <summary>
        ///   <para>Ensures the object is properly disposed of by overriding the Dispose method, perhaps called by a Using statement, by shutting down any resource handles and memory usage.</para>
        /// </summary>
        /// <param name="disposing">Clean up any managed objects in Dispose.</param>
        /// <remarks>
        ///   <para>Always call MyBase.Dispose(disposing) when overriding this method. This should only be called from the object's Dispose and Finalize methods.</para>
        ///   <para>If disposing equals true, the method has been called directly or indirectly by a user's code. Managed and unmanaged resources can be disposed.</para>
        ///   <para>If disposing equals false, the method has been called by the runtime from inside the finalizer and you should not reference other objects. Only unmanaged resources can be disposed.</para>
        ///   <para>After the implementation of dispose is done, the method should call the same method in the base class.</para>
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            // Both branches end in base.Dispose inside finally, so the base is cleaned up even
            // when the local cleanup throws.
            if (disposing)
            {
                try
                {
                    Dispose_Managed();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    Dispose_NonManaged();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        private void Dispose_Managed()
        {
            // Checking mIsDisposed makes repeated Dispose calls harmless; the typed reference is
            // cleared only once.
            if (!mIsDisposed)
            {
                // Set all object reference to null as soon as you have finished me!
                mFunctionBusFieldFunctionalEndPoint = null;

                // Signalizing that you are finished with the dispose!
                mIsDisposed = true;
            }
        }

        private void Dispose_NonManaged()
        {
            // Note: Setting large reference variables to null to free up memory possibly used by them
        }

        #endregion

        #region SWITCH_TO_INTERNAL

        /// <summary>
        /// After disposal this returns null, since Dispose_Managed clears the field.
        /// </summary>
        internal virtual IFieldFEP GetFunctionBusFieldFunctionalEndPoint()
        {
            return mFunctionBusFieldFunctionalEndPoint;
        }
        #endregion
    }
}
