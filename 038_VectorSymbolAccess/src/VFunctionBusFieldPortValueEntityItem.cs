using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Wraps one value of a field port; the path and data type are read from the port on each call
    /// rather than stored.
    /// </summary>
    internal class VFunctionBusFieldPortValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusPortValueEntityItem
    {
        private VParameterDirections mParameterDirections;

        public VFunctionBusFieldPortValueEntityItem(IPort port, string name, string path, VValueEntityType valueEntityType) : base(port, name, path, valueEntityType)
        {
            // A new item starts with no direction; callers set it only when the entity is a
            // parameter.
            mParameterDirections = VParameterDirections.None;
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
            // Local cleanup runs first and the base cleanup always follows through finally, even
            // if the local step throws.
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
            // Note: Calling Dispose method on all managed (owned) objects. This will free most unmanged resources as well but does not guarantee this!
        }

        private void Dispose_NonManaged()
        {
            // Note: Setting large owned variables to null to free up memory used by them
        }

        #endregion

        /// <summary>
        /// The name comes from the port's path rather than the name passed to the constructor, so
        /// renaming the item does not change it.
        /// </summary>
        public override string FullyQualifiedName
        {
            get
            {
                // Reading after disposal throws ObjectDisposedException named after the runtime
                // type, so a subclass reports its own name.
                if (mIsDisposed)
                {
                    throw new System.ObjectDisposedException(GetType().Name);
                }
                return GetFunctionBusPort().Path;
            }

        }

        public override VVEDataType DataType
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new System.ObjectDisposedException(GetType().Name);
                }
                // The data type is derived from the port's communication object at each read, so
                // it follows that object rather than the value entity type given at construction.
                return VSymbolAccessUtils.GetVEDataType(GetFunctionBusPort().CommunicationObject);
            }
        }

        /// <summary>
        /// Specifies the direction(s) of a parameter.
        /// </summary>
        /// <remarks>
        /// This property should only be used, if the VValueEntityType is a parameter.
        /// </remarks>
        public virtual VParameterDirections ParameterDirections
        {
            get
            {
                return mParameterDirections;
            }
            set
            {
                mParameterDirections = value;
            }
        }
    }
}
