using System;
using ZenraRo.FunctionBus;


namespace Vector.SymbolAccess
{
    #region VFunctionBusDataTypeFilter -----------------------------------------

    /// <summary>
    /// Represents a data type filter object used to filter function bus data types.
    /// </summary>
    [Serializable()]
    internal class VFunctionBusDataTypeFilter : IFunctionBusDataTypeFilter
    {
        #region Attributes -----------------------------------------------------

        /// <summary>
        /// Represents attribute of the data type types to filter.
        /// </summary>
        private VDataTypeTypes mDataTypeTypes =
          VDataTypeTypes.Void |
          VDataTypeTypes.Integer |
          VDataTypeTypes.Float |
          VDataTypeTypes.String |
          VDataTypeTypes.Array |
          VDataTypeTypes.Struct |
          VDataTypeTypes.Union |
          VDataTypeTypes.Function |
          VDataTypeTypes.Class;
        /// <summary>
        /// Represents attribute of the value data types to filter.
        /// </summary>
        private VValueDataTypes mValueDataTypes =
          VValueDataTypes.Raw |
          VValueDataTypes.Phys |
          VValueDataTypes.Impl;

        #endregion


        #region Constructors/Destructors ---------------------------------------

        /// <summary>
        /// Constructor of the instantiable class <see cref="VFunctionBusDataTypeFilter" />.
        /// Creates an instance of the filter for the data types.
        /// </summary>
        public VFunctionBusDataTypeFilter()
        { }

        #endregion


        #region Methods --------------------------------------------------------

        /// <summary>
        /// Accepts the data type item and returns if it should be applied.
        /// </summary>
        public virtual bool Accept(IDataType item)
        {
            // A null item is never accepted, whatever flags are set.
            if (item == null)
                return false;


            // Each TypeTag is checked only against its own flag, so the order of these checks does
            // not matter. The flags are read through the virtual DataTypeTypes property, so a
            // subclass override of it changes filtering.
            if (item.TypeTag == DataTypeType.Void &&
              (DataTypeTypes & VDataTypeTypes.Void) != 0)
                return true;

            if (item.TypeTag == DataTypeType.Integer &&
              (DataTypeTypes & VDataTypeTypes.Integer) != 0)
                return true;

            if (item.TypeTag == DataTypeType.Float &&
              (DataTypeTypes & VDataTypeTypes.Float) != 0)
                return true;

            if (item.TypeTag == DataTypeType.String &&
              (DataTypeTypes & VDataTypeTypes.String) != 0)
                return true;

            if (item.TypeTag == DataTypeType.Array &&
              (DataTypeTypes & VDataTypeTypes.Array) != 0)
                return true;

            if (item.TypeTag == DataTypeType.Struct &&
              (DataTypeTypes & VDataTypeTypes.Struct) != 0)
                return true;

            if (item.TypeTag == DataTypeType.Union &&
              (DataTypeTypes & VDataTypeTypes.Union) != 0)
                return true;

            if (item.TypeTag == DataTypeType.FunctionPrototype &&
              (DataTypeTypes & VDataTypeTypes.Function) != 0)
                return true;

            if (item.TypeTag == DataTypeType.Class &&
              (DataTypeTypes & VDataTypeTypes.Class) != 0)
                return true;


            // Reached for a TypeTag with no check above, which is rejected even with all flags
            // set, and for any item whose flag is cleared.
            return false;
        }

        #endregion


        #region Properties -----------------------------------------------------

        /// <summary>
        /// Gets or sets the data type types that should be applied.
        /// </summary>
        public virtual VDataTypeTypes DataTypeTypes
        {
            get { return mDataTypeTypes; }
            // The setter stores any combination unchecked. A value of zero makes Accept reject
            // every item.
            set { mDataTypeTypes = value; }
        }
        /// <summary>
        /// Gets or sets the value data types that should be applied.
        /// </summary>
        public virtual VValueDataTypes ValueDataTypes
        {
            get { return mValueDataTypes; }
            set { mValueDataTypes = value; }
        }

        #endregion


        #region Dispose Pattern ------------------------------------------------

        /// <summary>
        /// Handle called when dispose is called.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Just to implement the IDisposable pattern. Nothing is required.
        }
        /// <summary>
        /// Releases the filter.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) followed by SuppressFinalize is the standard pattern. The class holds
            // nothing to release, so subclasses put their cleanup in the Dispose(bool) override.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    #endregion
}
