using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using ZenraRo.FunctionBus;


namespace Vector.SymbolAccess
{
    #region VFunctionBusCommunicationObjectFilter ------------------------------

    /// <summary>
    /// Represents a communication object filter object used to filter function bus communication objects.
    /// </summary>
    [Serializable()]
    internal class VFunctionBusCommunicationObjectFilter : IFunctionBusCommunicationObjectFilter
    {
        #region Attributes -----------------------------------------------------

        /// <summary>
        /// Represents attribute of the communication object types.
        /// </summary>
        private VCOTypes mCOTypes =
          VCOTypes.Signal |
          VCOTypes.Function |
          VCOTypes.PDU |
          VCOTypes.Field |
          VCOTypes.Service;
        /// <summary>
        /// Represents attribute of the accessor types.
        /// </summary>
        private VAccessorTypes mAccessorTypes =
          VAccessorTypes.Get |
          VAccessorTypes.Set;
        /// <summary>
        /// Represents attribute of the binding types.
        /// </summary>
        private VBindingTypes mBindingTypes =
          VBindingTypes.VTT |
          VBindingTypes.PDUMapping |
          VBindingTypes.Abstract |
          VBindingTypes.External |
		  VBindingTypes.SOMEIP |
		  VBindingTypes.CANFD;
        /// <summary>
        /// Represents attribute of the allow sub communication objects flag.
        /// </summary>
        private bool mAllowSubCommunicationObjects = true;

        #endregion


        #region Constructors/Destructors ---------------------------------------

        /// <summary>
        /// Constructor of the instantiable class <see cref="VFunctionBusCommunicationObjectFilter" />.
        /// Creates an instance of the filter for the communication objects.
        /// </summary>
        public VFunctionBusCommunicationObjectFilter()
        { }

        #endregion


        #region Methods --------------------------------------------------------

        /// <summary>
        /// Accepts the communication object item and returns if it should be applied.
        /// </summary>
        public virtual bool Accept(ICommunicationObject item)
        {
            // An item is accepted only if both its kind and its active binding pass. The &&
            // short-circuits, so a null item is rejected by the kind check before bindings are
            // read.
            return AcceptCOTypes(item) &&
              AcceptBindingTypes(item);
        }

        #endregion


        #region Properties -----------------------------------------------------

        /// <summary>
        /// Gets or sets the communication object types that should be applied.
        /// </summary>
        public virtual VCOTypes COTypes
        {
            get { return mCOTypes; }
            // AcceptCOTypes reads mCOTypes directly rather than this property, so overriding
            // COTypes in a subclass does not change filtering. BindingTypes, by contrast, is read
            // through its property.
            set { mCOTypes = value; }
        }
        /// <summary>
        /// Gets or sets the accessor types that should be applied.
        /// </summary>
        public virtual VAccessorTypes AccessorTypes
        {
            get { return mAccessorTypes; }
            set { mAccessorTypes = value; }
        }
        /// <summary>
        /// Gets or sets the binding types that should be applied.
        /// </summary>
        public virtual VBindingTypes BindingTypes
        {
            get { return mBindingTypes; }
            set { mBindingTypes = value; }
        }
        /// <summary>
        /// Gets or sets the flag that sub communication objects should be included or not.
        /// </summary>
        public virtual bool AllowSubCommunicationObjects
        {
            get { return mAllowSubCommunicationObjects; }
            set { mAllowSubCommunicationObjects = value; }
        }

        #endregion


        #region Helper ---------------------------------------------------------

        /// <summary>
        /// Accepts the communication object item and returns if it should be applied.
        /// </summary>
        private bool AcceptCOTypes(ICommunicationObject item)
        {
            if (item == null)
                return false;


            // Kinds are tried in a fixed order, and the first enabled kind the item implements
            // accepts it. A disabled kind does not reject the item, so later kinds are still
            // tried.
            if (item is IPDU &&
              (mCOTypes & VCOTypes.PDU) != 0)
                return true;


            ISignal i_signal = (item as ISignal);
            if (i_signal != null &&
              (mCOTypes & VCOTypes.Signal) != 0)
            {
                // With sub communication objects excluded, a mapped semantic signal is rejected
                // outright, even if it also implements a later enabled kind.
                if (!mAllowSubCommunicationObjects &&
                  VSymbolAccessUtils.IsMappedSemanticSignal(i_signal))
                    return false;

                return true;
            }


            if (item is IFunction &&
              (mCOTypes & VCOTypes.Function) != 0)
                return true;

            if (item is ICOField &&
              (mCOTypes & VCOTypes.Field) != 0)
                return true;

            if (item is IService &&
              (mCOTypes & VCOTypes.Service) != 0)
                return true;


            // Reached when the item matches no enabled kind. With COTypes set to zero, every item
            // ends here.
            return false;
        }
        /// <summary>
        /// Accepts the communication object item and returns if it should be applied.
        /// </summary>
        private bool AcceptBindingTypes(ICommunicationObject item)
        {
            if ((item != null) &&
                (item.Bindings != null))
            {
                IBinding i_binding = item.Bindings.GetActiveCOBinding();
                // An item without an active binding passes whatever BindingTypes holds, so
                // clearing every binding flag still lets such items through.
                if (i_binding == null)
                    return true;

                // Binding types map to flags under other names: PDU to PDUMapping, MOSTVTT to VTT,
                // ETHERNET to SOMEIP.
                if (i_binding.Type == BindingType.PDUMapping &&
                  (BindingTypes & VBindingTypes.PDUMapping) != 0)
                    return true;

                if (i_binding.Type == BindingType.Abstract &&
                  (BindingTypes & VBindingTypes.Abstract) != 0)
                    return true;

                if (i_binding.Type == BindingType.MOSTVTT &&
                  (BindingTypes & VBindingTypes.VTT) != 0)
                    return true;

                if (i_binding.Type == BindingType.External &&
                    (BindingTypes & VBindingTypes.External) != 0)
                    return true;

	             if (i_binding.Type == BindingType.SOMEIP && 
					 (BindingTypes & VBindingTypes.SOMEIP) != 0)
                    return true;

	             if (i_binding.Type == BindingType.CanFD && 
					 (BindingTypes & VBindingTypes.CANFD) != 0)
                    return true;

                // A binding type with no check above is rejected even when every flag is set.
                return false;
            }

            // A null Bindings collection rejects the item, unlike a collection that has no active
            // binding.
            return false;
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
            // The class holds nothing to release. The call keeps the standard pattern for
            // subclasses.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    #endregion
}
