/*
 * Provides small helper types for symbol selection: event arguments for data-source changes,
 * configurators that hold a function bus library or a native predefined-symbol configurator
 * pointer, read-only configurator wrappers, and filters that decide which function bus objects and
 * value entities are accepted. The filters keep flag masks that callers set through properties.
 * Each Accept call turns an item's type, binding, direction or value-entity kind into one flag and
 * tests it against the matching mask, so the result follows the masks as they are at call time.
 * The read-only wrappers keep a configurator reference but refuse every change with a failure code
 * instead of forwarding it. Every type with a Dispose method uses the same pattern: Dispose()
 * calls Dispose(true) and then suppresses finalization.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;
using SymbolAccess;
using Vector.SymbolAccess;

#region Vector.SymbolAccess
namespace Vector.SymbolAccess
{
    /// <summary>
    /// Event data that reports which kind of data source changed; the value is fixed at
    /// construction and cannot be changed afterwards.
    /// </summary>
    public class DataSourcesChangedEventArgs : EventArgs
    {
        public DataSourcesChangedEventArgs(VDataSourceType dataSourceType) { mDataSourceType = dataSourceType; }
        /// <summary>
        /// Chains to the main constructor with VDataSourceType.None, so a parameterless instance
        /// reports None rather than an uninitialized value.
        /// </summary>
        public DataSourcesChangedEventArgs() : this(VDataSourceType.None) { }
    
        /// <summary>
        /// Virtual, so a derived event-args type can report a computed source type instead of the
        /// stored field.
        /// </summary>
        public virtual VDataSourceType DataSourceType { get { return mDataSourceType; } }
    
        #region Private Fields
        private VDataSourceType mDataSourceType;
        #endregion
    }
    /// <summary>
    /// Carries no state; it only has a public parameterless constructor.
    /// </summary>
    public class VPredefinedSymbol
    {
        public VPredefinedSymbol() {}
    }


    #region VFunctionBusConfigurator
    /// <summary>
    /// Holds the function bus library set by a caller and hands it back through
    /// GetFunctionBusLibrary; it holds no other state.
    /// </summary>
    internal class VFunctionBusConfigurator : IFunctionBusConfigurator
    {
        #region Construction
        /// <summary>
        /// Starts with no library, so GetFunctionBusLibrary returns null until
        /// SetFunctionBusLibrary succeeds.
        /// </summary>
        public VFunctionBusConfigurator()
        {
            mFunctionBusLibrary = null;
            mIsDisposed = false;
        }
    
        /// <summary>
        /// Runs the managed cleanup path, then tells the runtime not to call a finalizer for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        #region Protected Helpers
        /// <summary>
        /// Guarded by mIsDisposed, so a second call leaves the object unchanged; after it runs,
        /// GetFunctionBusLibrary returns null.
        /// </summary>
        protected void DisposeImpl()
        {
            if (!mIsDisposed)
            {
                mFunctionBusLibrary = null;
                mIsDisposed = true;
            }
        }
    
        /// <summary>
        /// Drops the library reference but does not set mIsDisposed.
        /// </summary>
        protected void FinalizeImpl()
        {
            if (!mIsDisposed)
            {
                mFunctionBusLibrary = null;
            }
        }
        #endregion
        #endregion
    
        #region IFunctionBusConfigurator
        #region Public Methods
        #region Virtual
        /// <summary>
        /// Takes the library as object and casts it to the library interface: null throws
        /// ArgumentNullException, any other type throws ArgumentException, and on success the
        /// reference replaces any earlier one and 0 is returned.
        /// </summary>
        public virtual int SetFunctionBusLibrary(object functionBusLibrary)
        {
            if (null == functionBusLibrary)
                throw new ArgumentNullException("functionBusLibrary");

            // The 'as' cast yields null instead of throwing for a wrong type, which is what lets
            // the next check raise ArgumentException.
            var fb = functionBusLibrary as ZenraRo.FunctionBus.IFunctionBusLibrary;
            if (null == fb)
                throw new ArgumentException("InvalidArgumentType");
        
            mFunctionBusLibrary = fb;
            return 0;
        }
        #endregion

        /// <summary>
        /// Returns the reference stored by the last successful SetFunctionBusLibrary, or null if
        /// none was set or the object was disposed.
        /// </summary>
        public ZenraRo.FunctionBus.IFunctionBusLibrary GetFunctionBusLibrary()
        {
            return mFunctionBusLibrary;
        }
        #endregion
        #endregion
    
        #region Protected Methods
         [HandleProcessCorruptedStateExceptions]
         protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // true comes from Dispose() and takes the guarded path that sets mIsDisposed; false
            // only clears the reference and leaves mIsDisposed false.
            if (disposing)
                DisposeImpl();
            else
            {
                if (!mIsDisposed) { mFunctionBusLibrary = null; }
            }
        }
        #endregion
    
        // **************************************************************************
        // Data members
        // **************************************************************************
        private global::ZenraRo.FunctionBus.IFunctionBusLibrary mFunctionBusLibrary ;
        /// <summary>
        /// Set once by DisposeImpl so that repeated Dispose calls do nothing.
        /// </summary>
        private bool mIsDisposed ;
    }
    #endregion
    #region VPredefinedSymbolConfigurator
    internal partial class VPredefinedSymbolConfigurator : IPredefinedSymbolConfigurator
    {
        /// <summary>
        /// Wraps a raw native configurator pointer; the constructor stores it as given without
        /// checking it for null.
        /// </summary>
        public unsafe VPredefinedSymbolConfigurator(global::SymbolAccess.IPredefinedSymbolConfigurator* configurator)
        {
            mPredefinedSymbolConfigurator = configurator;
            mIsDisposed = false;
        }
    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        #region Protected Helpers
        /// <summary>
        /// Runs ClearPredefinedPDUSignals first, while mPredefinedSymbolConfigurator still holds
        /// the pointer, then sets the pointer to null and marks the object disposed; a second call
        /// does nothing.
        /// </summary>
        protected unsafe void DisposeImpl()
        {
            if (!mIsDisposed)
            {
                ClearPredefinedPDUSignals();
                if (!mIsDisposed)
                    mPredefinedSymbolConfigurator = null;
                mIsDisposed = true;
            }
        }
    
        /// <summary>
        /// Sets the pointer to null without clearing signals and without setting mIsDisposed.
        /// </summary>
        protected unsafe void FinalizeImpl()
        {
            if (!mIsDisposed)
            {
                mPredefinedSymbolConfigurator = null;
            }
        }
        #endregion
    
        #region Protected Methods
         [HandleProcessCorruptedStateExceptions]
         protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true comes from Dispose() and runs the clearing path in DisposeImpl; false only
            // drops the pointer.
            if (disposing)
                DisposeImpl();
            else
            {
                if (!mIsDisposed) { mPredefinedSymbolConfigurator = null; }
            }
        }
        #endregion
        // **************************************************************************
        // Data members
        // **************************************************************************
        private unsafe global::SymbolAccess.IPredefinedSymbolConfigurator* mPredefinedSymbolConfigurator ;
        /// <summary>
        /// Guards DisposeImpl so signals are cleared at most once.
        /// </summary>
        private bool mIsDisposed ;
    }
    #endregion
    #region ReadOnlyFunctionBusConfigurator
    /// <summary>
    /// Wraps another function bus configurator but refuses changes: SetFunctionBusLibrary never
    /// forwards to the wrapped object.
    /// </summary>
    internal class ReadOnlyFunctionBusConfigurator : IFunctionBusConfigurator
    {
        /// <summary>
        /// The wrapped configurator is stored but never disposed by this wrapper; its owner stays
        /// responsible for it.
        /// </summary>
        public ReadOnlyFunctionBusConfigurator(IFunctionBusConfigurator configurator) { mFunctionBusConfigurator = configurator; }
    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        #region Protected Helpers
        /// <summary>
        /// The wrapper owns nothing, so there is nothing to release.
        /// </summary>
        protected void DisposeImpl()
        { /* Do nothing */ }
    
        protected void FinalizeImpl()
        { /* Do nothing */ }
        #endregion
    
        #region IFunctionBusConfigurator
        #region Public Methods
        #region Virtual
        /// <summary>
        /// Always refuses. The debug line is written only in builds where Debug output is compiled
        /// in, and the return value is the failure code 0x80004005, which the unchecked cast turns
        /// into the int -2147467259.
        /// </summary>
        public virtual int SetFunctionBusLibrary(object functionBusLibrary)
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyFunctionBusConfigurator.SetManager: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            // unchecked is needed because 0x80004005 is larger than int.MaxValue; the cast keeps
            // the bit pattern and gives a negative number.
            return unchecked((int)0x80004005);
        }
        #endregion
        #endregion
        #endregion
    
        #region Protected Methods
         /// <summary>
         /// Empty: the wrapped configurator is not disposed here.
         /// </summary>
         [HandleProcessCorruptedStateExceptions]
         protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        #endregion
    
        // **************************************************************************
        // Data members
        // **************************************************************************
        private IFunctionBusConfigurator mFunctionBusConfigurator ;
    }
    #endregion
    #region ReadOnlyPredefinedSymbolConfigurator
    /// <summary>
    /// Read-only view over a predefined-symbol configurator: each add, remove and clear method logs
    /// a debug line and returns the failure code 0x80004005 without touching the wrapped
    /// configurator.
    /// </summary>
    internal class ReadOnlyPredefinedSymbolConfigurator : IPredefinedSymbolConfigurator
    {
        /// <summary>
        /// Stores the wrapped configurator as given; it is never called or disposed by this class.
        /// </summary>
        public ReadOnlyPredefinedSymbolConfigurator(IPredefinedSymbolConfigurator configurator) { mPredefinedSymbolConfigurator = configurator; }
    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        #region Protected Helpers
        protected void DisposeImpl()
        { /* Do nothing */ }
    
        protected void FinalizeImpl()
        { /* Do nothing */ }
        #endregion
    
        #region IPredefinedSymbolConfigurator
        #region Public Methods
        #region Virtual
        /// <summary>
        /// Every argument, including needsMessage, is ignored; the single-byte marshalling on
        /// needsMessage only matters when the method is called across native interop.
        /// </summary>
        public virtual int AddPredefinedPDUSignal(UInt32 id, String name, BusType busType, UInt32 channel, [MarshalAs(UnmanagedType.U1)] bool needsMessage, String parent, String desc, String unit)
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.AddPredefinedPDUSignal: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
    
        public virtual int RemovePredefinedPDUSignal(UInt32 id)
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.RemovePredefinedPDUSignal: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
        /// <summary>
        /// Refuses the clear like the add and remove methods, so callers that check the return
        /// value see a negative result instead of an exception.
        /// </summary>
        public virtual int ClearPredefinedPDUSignals()
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.ClearPredefinedPDUSignals: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
    
        public virtual int AddPredefinedFrameSignal(UInt32 id, String name, BusType busType, UInt32 channel, [MarshalAs(UnmanagedType.U1)] bool needsMessage, String parent, String desc, String unit)
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.AddPredefinedFrameSignal: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
        public virtual int RemovePredefinedFrameSignal(UInt32 id)
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.RemovePredefinedFrameSignal: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
        public virtual int ClearPredefinedFrameSignals()
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.ClearPredefinedFrameSignals: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
    
        public virtual int AddPredefinedEvent(UInt32 id, String name, BusType busType, UInt32 channel, [MarshalAs(UnmanagedType.U1)] bool needsMessage, String parent, String desc, String unit)
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.AddPredefinedEvent: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
        public virtual int RemovePredefinedEvent(UInt32 id)
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.RemovePredefinedEvent: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
        public virtual int ClearPredefinedEvents()
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.ClearPredefinedEvents: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
    
        /// <summary>
        /// Bus statistic signals are refused the same way as PDU, frame and event symbols.
        /// </summary>
        public virtual int AddBusStatisticSignal(UInt32 id, String name, BusType busType, UInt32 channel, [MarshalAs(UnmanagedType.U1)] bool needsMessage, String parent, String desc, String unit)
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.AddBusStatisticSignal: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
        public virtual int RemoveBusStatisticSignal(UInt32 id)
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.RemoveBusStatisticSignal: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
        public virtual int ClearBusStatisticSignals()
        {
            System.Diagnostics.Debug.WriteLine("ReadOnlyPredefinedSymbolConfigurator.ClearBusStatisticSignals: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
            return unchecked((int)0x80004005);
        }
        #endregion
        #endregion
        #endregion
    
        #region Protected Methods
         /// <summary>
         /// Empty, so disposing the wrapper leaves the wrapped configurator usable.
         /// </summary>
         [HandleProcessCorruptedStateExceptions]
         protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        #endregion
    
        // **************************************************************************
        // Data members
        // **************************************************************************
        private IPredefinedSymbolConfigurator mPredefinedSymbolConfigurator ;
    }
    #endregion
    #region VCANdelaDTCParameterFilter
    /// <summary>
    /// Has no state; disposing it does nothing.
    /// </summary>
    internal class VCANdelaDTCParameterFilter : ICANdelaDTCParameterFilter
    {
        public VCANdelaDTCParameterFilter() { /* Do Nothing */ }
    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        #region Protected Helpers
        protected void DisposeImpl()
        { /* Do nothing */ }
    
        protected void FinalizeImpl()
        { /* Do nothing */ }
        #endregion
    
        #region Protected Methods
         [HandleProcessCorruptedStateExceptions]
         protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        #endregion
    }
    #endregion
    #region VCANdelaECUVariantFilter
    /// <summary>
    /// Holds one setting, the service type, for filtering variants; it starts at kDefault.
    /// </summary>
    internal class VCANdelaECUVariantFilter : ICANdelaECUVariantFilter
    {
        public VCANdelaECUVariantFilter() { mServiceType = VCANdelaServiceType.kDefault; }
    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        #region Protected Helpers
        protected void DisposeImpl()
        { /* Do nothing */ }
    
        protected void FinalizeImpl()
        { /* Do nothing */ }
        #endregion
    
        #region ICANdelaECUVariantFilter
        #region Public Properties
        #region Virtual
        /// <summary>
        /// Plain read and write, with no range check on the assigned enum value.
        /// </summary>
        public virtual VCANdelaServiceType ServiceType
        {
            get { return mServiceType; }
            set { mServiceType = value; }
        }
        #endregion
        #endregion
        #endregion
    
        #region Protected Methods
         [HandleProcessCorruptedStateExceptions]
         protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        #endregion
    
        // **************************************************************************
        // Data members
        // **************************************************************************
        private VCANdelaServiceType mServiceType ;
    }
    #endregion
    #region VFunctionBusMappedCommunicationObjectFilter
    /// <summary>
    /// Accepts communication objects by two masks: the object's kind (PDU, signal, function, field,
    /// service) and the type of its active binding; all kinds and bindings are enabled by default.
    /// </summary>
    internal class VFunctionBusMappedCommunicationObjectFilter : IFunctionBusMappedCommunicationObjectFilter
    {
        public VFunctionBusMappedCommunicationObjectFilter() { /* Do nothing */ }
    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        #region Protected Helpers
        protected void DisposeImpl()
        { /* Do nothing */ }
    
        protected void FinalizeImpl()
        { /* Do nothing */ }
        #endregion
    
        #region IFunctionBusMappedCommunicationObjectFilter
        #region Public Methods
        #region Virtual
        /// <summary>
        /// Passes only if both checks pass; the &amp;&amp; stops early, so a rejected kind never
        /// reaches the binding check. Null items are rejected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Accept(global::ZenraRo.FunctionBus.ICommunicationObject item)
        {
            return AcceptCOTypes(item) && AcceptBindingTypes(item) ? true : false;
        }
        #endregion
        #endregion
        #region Public Properties
        #region Virtual
        /// <summary>
        /// Setting the mask takes effect on the next Accept call; AcceptCOTypes reads the field
        /// directly, so a derived class that overrides this property does not change what
        /// AcceptCOTypes tests.
        /// </summary>
        public virtual VCOTypes COTypes
        {
            get { return mCOTypes; }
            set { mCOTypes = value; }
        }
        public virtual VAccessorTypes AccessorTypes
        {
            get { return mAccessorTypes; }
            set { mAccessorTypes = value; }
        }
        /// <summary>
        /// Unlike COTypes, AcceptBindingTypes reads this property, so an override in a derived
        /// class does change the binding check.
        /// </summary>
        public virtual VBindingTypes BindingTypes
        {
            get { return mBindingTypes; }
            set { mBindingTypes = value; }
        }
        #endregion
        #endregion
        #endregion
    
        #region Protected Methods
         [HandleProcessCorruptedStateExceptions]
         protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        #endregion
    
        #region Protected Helpers
        /// <summary>
        /// Tests the item against each interface in turn and returns true on the first one that is
        /// both implemented and enabled in mCOTypes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool AcceptCOTypes(global::ZenraRo.FunctionBus.ICommunicationObject item)
        {
            if (null == item)
                return false;
        
            // Because the type test and the mask test sit in one condition, an object that
            // implements several of these interfaces passes when any one of them is enabled. For
            // example, with only Signal enabled, an item that is both IPDU and ISignal fails the
            // first branch and passes the second.
            if (item is global::ZenraRo.FunctionBus.IPDU && 0 != (mCOTypes & VCOTypes.PDU))
                return true;
            else if (item is global::ZenraRo.FunctionBus.ISignal && 0 != (mCOTypes & VCOTypes.Signal))
                return true;
            else if (item is global::ZenraRo.FunctionBus.IFunction && 0 != (mCOTypes & VCOTypes.Function))
                return true;
            else if (item is global::ZenraRo.FunctionBus.ICOField && 0 != (mCOTypes & VCOTypes.Field))
                return true;
            else if (item is global::ZenraRo.FunctionBus.IService && 0 != (mCOTypes & VCOTypes.Service))
                return true;
        
            // Reached when the item implements none of the listed interfaces, or only disabled
            // ones.
            return false;
        }
    
        /// <summary>
        /// Looks only at the item's active binding as returned by GetActiveCOBinding, not at its
        /// other bindings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool AcceptBindingTypes(global::ZenraRo.FunctionBus.ICommunicationObject item)
        {
            // A null item or a null Bindings collection is rejected.
            if (null != item && null != item.Bindings)
            {
                global::ZenraRo.FunctionBus.IBinding binding = item.Bindings.GetActiveCOBinding();
                // An object with no active binding is accepted whatever the binding mask holds.
                if (null == binding)
                    return true;
                else if (BindingType.PDUMapping == binding.Type && 0 != (BindingTypes & VBindingTypes.PDUMapping))
                    return true;
                else if (BindingType.Abstract   == binding.Type && 0 != (BindingTypes & VBindingTypes.Abstract))
                    return true;
                else if (BindingType.MOSTVTT == binding.Type && 0 != (BindingTypes & VBindingTypes.VTT))
                    return true;
                else if (BindingType.External   == binding.Type && 0 != (BindingTypes & VBindingTypes.External))
                    return true;
                else if (BindingType.SOMEIP     == binding.Type && 0 != (BindingTypes & VBindingTypes.SOMEIP))
                    return true;
                else if (BindingType.CanFD      == binding.Type && 0 != (BindingTypes & VBindingTypes.CANFD))
                    return true;
                // An active binding whose type is not enabled, or is not one of the six listed
                // types, is rejected.
                return false;
            }
            return false;
        }
        #endregion
        // **************************************************************************
        // Data members
        // **************************************************************************
        private VCOTypes mCOTypes = VCOTypes.Signal|VCOTypes.Function|VCOTypes.PDU|VCOTypes.Field|VCOTypes.Service;
        /// <summary>
        /// Defaults to both accessor kinds.
        /// </summary>
        private VAccessorTypes mAccessorTypes = VAccessorTypes.Get|VAccessorTypes.Set;
        /// <summary>
        /// Defaults to all six binding types, so only a null item or null Bindings fails the
        /// binding check until a caller narrows the mask.
        /// </summary>
        private VBindingTypes mBindingTypes = VBindingTypes.PDUMapping|VBindingTypes.Abstract|VBindingTypes.VTT|VBindingTypes.External|VBindingTypes.SOMEIP|VBindingTypes.CANFD;
    }
    #endregion
    #region VFunctionBusValueEntityFilter
    /// <summary>
    /// Filters semantic data types, parameters and value-entity items against masks for data type,
    /// parameter direction and value-entity kind; the constructor enables every listed value in
    /// each mask.
    /// </summary>
    internal class VFunctionBusValueEntityFilter : IFunctionBusValueEntityFilter
    {
        public VFunctionBusValueEntityFilter()
        {
            mParameterDirections = VParameterDirections.In|VParameterDirections.Out|VParameterDirections.InOut;
            mDataTypes = VVEDataTypes.Void|VVEDataTypes.Integer|VVEDataTypes.Float|VVEDataTypes.String|VVEDataTypes.Array|VVEDataTypes.Struct|VVEDataTypes.Union|VVEDataTypes.Function|VVEDataTypes.Class|VVEDataTypes.PDU;
            // Only stored and returned through DisplayStyle; none of the Accept methods read it.
            mDisplayStyle = VDisplayStyle.None;
            mValueEntityTypes = VValueEntityTypes.FunctionCall|VValueEntityTypes.FunctionReturn|VValueEntityTypes.FunctionDefaults|VValueEntityTypes.Signal|
                                 VValueEntityTypes.ServiceAPState|VValueEntityTypes.ServiceFEPState|VValueEntityTypes.EventState|VValueEntityTypes.EventFEP|
                                 VValueEntityTypes.Pdu|VValueEntityTypes.PduState|VValueEntityTypes.PduFEP|VValueEntityTypes.PduSignal|VValueEntityTypes.PduFEPSignal|
                                 VValueEntityTypes.Field|VValueEntityTypes.FieldFEP;
        }
    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        #region Protected Helpers
        protected void DisposeImpl()
        { /* Do nothing */ }
    
        protected void FinalizeImpl()
        { /* Do nothing */ }
        #endregion
    
        #region IFunctionBusValueEntityFilter
        #region Public Methods
        #region Virtual
        /// <summary>
        /// Null is rejected; otherwise only the data type carried by the item is tested, using the
        /// AcceptDataTypes overload that matches the type of item.DataType.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Accept(ISemanticDataType item) 
        {
            if (null == item)
                return false;
    
            return AcceptDataTypes(item.DataType);
        }
        /// <summary>
        /// A parameter must pass both the direction mask and the data-type mask; the direction test
        /// runs first and &amp;&amp; skips the data-type test when it fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Accept(IParameter item)
        {
            if (null == item)
                return false;
        
            return AcceptParameterDirections(item) && AcceptDataTypes(item.DataType.DataType) ? true : false;
        }
        /// <summary>
        /// An item must pass both the value-entity mask and the data-type mask.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Accept(IFunctionBusValueEntityItem item)
        {
            if (null == item)
                return false;

            return AcceptValueEntityTypes(item) && AcceptDataTypes(item) ? true : false;
        }
        #endregion
        #endregion
        #region Public Properties
        #region Virtual
        /// <summary>
        /// Plain read and write; AcceptParameterDirections reads this property rather than the
        /// field.
        /// </summary>
        public virtual VParameterDirections ParameterDirections
        {
            get { return mParameterDirections; }
            set { mParameterDirections = value; }
        }
        /// <summary>
        /// AcceptDataTypes reads the field directly, so overriding this property does not change
        /// the data-type checks.
        /// </summary>
        public virtual VVEDataTypes DataTypes
        {
            get { return mDataTypes; }
            set { mDataTypes = value; }
        }
        public virtual VDisplayStyle DisplayStyle
        {
            get { return mDisplayStyle; }
            set { mDisplayStyle = value; }
        }
        public virtual VValueEntityTypes ValueEntityTypes
        {
            get { return mValueEntityTypes; }
            set { mValueEntityTypes = value; }
        }
        #endregion
        #endregion
        #endregion
    
        #region Protected Methods
         [HandleProcessCorruptedStateExceptions]
         protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        #endregion
    
        #region Private Helpers
        /// <summary>
        /// Maps the parameter's direction to the matching flag and checks that flag against the
        /// mask. A direction other than In, Out or InOut returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool AcceptParameterDirections(IParameter item)
        {
            if (null == item)
                return false;

            if (ParameterDirection.ParameterDirectionIn == item.Direction && 0 != (ParameterDirections & VParameterDirections.In))
                return true;
            else if (ParameterDirection.Out == item.Direction && 0 != (ParameterDirections & VParameterDirections.Out))
                return true;
            else if (ParameterDirection.InOut == item.Direction && 0 != (ParameterDirections & VParameterDirections.InOut))
                return true;
    
            return false;
        }
    
        /// <summary>
        /// Converts the item's data type to its single flag and requires every bit of that flag to
        /// be set in mDataTypes. For example, with mDataTypes = Integer|Float, an Integer item
        /// gives t = Integer and passes, while a String item gives t = String, mask &amp; t is 0,
        /// and it fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool AcceptDataTypes(IFunctionBusValueEntityItem item)
        {
            if (null == item)
                return false;
        
            VVEDataTypes t;
            switch(item.DataType)
            {
                case VVEDataType.Void: t=VVEDataTypes.Void; break;
                case VVEDataType.Integer: t=VVEDataTypes.Integer; break;
                case VVEDataType.Float: t=VVEDataTypes.Float; break;
                case VVEDataType.String: t=VVEDataTypes.String; break;
                case VVEDataType.Array: t=VVEDataTypes.Array; break;
                case VVEDataType.Struct: t=VVEDataTypes.Struct; break;
                case VVEDataType.Union: t=VVEDataTypes.Union; break;
                case VVEDataType.Function: t=VVEDataTypes.Function; break;
                case VVEDataType.Class: t=VVEDataTypes.Class; break;
                case VVEDataType.PDU: t=VVEDataTypes.PDU; break;
                // Any other data type maps to None, so it passes exactly when all of None's bits
                // are in the mask; if None has no bits set, unlisted types always pass.
                default: t=VVEDataTypes.None; break;
            }

            // This is an all-bits test, unlike the non-zero test used in the communication-object
            // filter; for a single-bit flag the two give the same answer.
            return (mDataTypes & t) == t ? true : false;
        }
    
        /// <summary>
        /// Same mapping and mask test as the item overload, but keyed on the library's TypeTag,
        /// where a function prototype counts as Function.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool AcceptDataTypes(global::ZenraRo.FunctionBus.IDataType item)
        {
            if (null == item)
                return false;
        
            VVEDataTypes t;
            switch(item.TypeTag)
            {
                case ZenraRo.FunctionBus.DataTypeType.Void: t=VVEDataTypes.Void; break;
                case ZenraRo.FunctionBus.DataTypeType.Integer: t=VVEDataTypes.Integer; break;
                case ZenraRo.FunctionBus.DataTypeType.Float: t=VVEDataTypes.Float; break;
                case ZenraRo.FunctionBus.DataTypeType.String: t=VVEDataTypes.String; break;
                case ZenraRo.FunctionBus.DataTypeType.Array: t=VVEDataTypes.Array; break;
                case ZenraRo.FunctionBus.DataTypeType.Struct: t=VVEDataTypes.Struct; break;
                case ZenraRo.FunctionBus.DataTypeType.Union: t=VVEDataTypes.Union; break;
                case ZenraRo.FunctionBus.DataTypeType.FunctionPrototype: t=VVEDataTypes.Function; break;
                case ZenraRo.FunctionBus.DataTypeType.Class: t=VVEDataTypes.Class; break;
                case ZenraRo.FunctionBus.DataTypeType.PDU: t=VVEDataTypes.PDU; break;
                default: t=VVEDataTypes.None; break;
            }

            return (mDataTypes & t) == t ? true : false;
        }
    
        /// <summary>
        /// Converts the item's value-entity kind to its flag and requires all of that flag's bits
        /// in mValueEntityTypes; kinds outside the listed fifteen map to None.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool AcceptValueEntityTypes(IFunctionBusValueEntityItem item)
        {
            if (null == item)
                return false;
        
            VValueEntityTypes t;
            switch(item.ValueEntityType)
            {
                case VValueEntityType.Signal: t=VValueEntityTypes.Signal; break;
                case VValueEntityType.FunctionCall: t=VValueEntityTypes.FunctionCall; break;
                case VValueEntityType.FunctionReturn: t=VValueEntityTypes.FunctionReturn; break;
                case VValueEntityType.FunctionDefaults: t=VValueEntityTypes.FunctionDefaults; break;
                case VValueEntityType.ServiceAPState: t=VValueEntityTypes.ServiceAPState; break;
                case VValueEntityType.ServiceFEPState: t=VValueEntityTypes.ServiceFEPState; break;
                case VValueEntityType.EventState: t=VValueEntityTypes.EventState; break;
                case VValueEntityType.EventFEP: t=VValueEntityTypes.EventFEP; break;
                case VValueEntityType.Pdu: t=VValueEntityTypes.Pdu; break;
                case VValueEntityType.PduState: t=VValueEntityTypes.PduState; break;
                case VValueEntityType.PduFEP: t=VValueEntityTypes.PduFEP; break;
                case VValueEntityType.PduSignal: t=VValueEntityTypes.PduSignal; break;
                case VValueEntityType.PduFEPSignal: t=VValueEntityTypes.PduFEPSignal; break;
                case VValueEntityType.Field: t=VValueEntityTypes.Field; break;
                case VValueEntityType.FieldFEP: t=VValueEntityTypes.FieldFEP; break;
                default: t=VValueEntityTypes.None; break;
            }
            // Reads the field directly, so an override of ValueEntityTypes does not change this
            // check.
            return (mValueEntityTypes & t) == t ? true : false;
        }
        #endregion
    
        // **************************************************************************
        // Data members
        // **************************************************************************
        private VParameterDirections mParameterDirections;
        private VVEDataTypes mDataTypes;
        private VDisplayStyle mDisplayStyle;
        /// <summary>
        /// All four masks start with every listed value enabled, so a new filter accepts every
        /// listed kind.
        /// </summary>
        private VValueEntityTypes mValueEntityTypes;
    }

    // **************************************************************************
    // VFunctionBusValueEntityItem abstract Class
    // **************************************************************************
    internal abstract class VFunctionBusValueEntityItem : IFunctionBusValueEntityItem
    {
        /// <summary>
        /// Stores name, path and value-entity kind, then throws ArgumentNullException if name or
        /// path is null; the exception stops construction, so no instance escapes with a null name
        /// or path.
        /// </summary>
        public VFunctionBusValueEntityItem(String name, String path, VValueEntityType valueEntityType)
        {
            mIsDisposed = false;
            mName = name;
            mPath = path;
            mValueEntityType = valueEntityType;

            if (name == null)
                throw new ArgumentNullException("name");
            if (path == null)
                throw new ArgumentNullException("path");

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Protected Helpers
        protected void DisposeImpl()
        {
            mIsDisposed = true;
        }

        protected void FinalizeImpl()
        {
            mIsDisposed = true;
        }
        #endregion

        #region IFunctionBusValueEntityItem
        #region Public Properties
        #region Virtual
        /// <summary>
        /// Built as "FunctionBus" + "://" + FullyQualifiedName, so the key depends on a subclass
        /// overriding FullyQualifiedName; with the base value the key is just the prefix and "://".
        /// </summary>
        public virtual string UniqueKey { get { return "FunctionBus" + Uri.SchemeDelimiter + FullyQualifiedName; } }
        public virtual VSymbolType SymbolType { get { return VSymbolType.kFunctionBusValueEntity; } }
        public virtual String Name { get { return mName; } }
        public virtual String Comment { get { return string.Empty; } }
        public virtual System.Drawing.Icon Icon { get { return null; } }
        /// <summary>
        /// Reports the interface type, not the concrete subclass, so code that inspects it sees
        /// every value entity the same way.
        /// </summary>
        public virtual Type InterfaceType { get { return typeof(IFunctionBusValueEntityItem); } }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasChildren(VSymbolType type) { return false; }
        /// <summary>
        /// Falls back to Name; subclasses can override it to show a different label.
        /// </summary>
        public virtual String DisplayName { get { return Name; } }
        public virtual String FullyQualifiedName  { get { return string.Empty; } }
        public virtual Int32 DisplayId { get { return 0; } }
        public virtual String Path { get { return mPath; } }
        #endregion
        #endregion
        #region Public Helpers
        /// <summary>
        /// Fixed at construction; the value filter maps it to a flag in AcceptValueEntityTypes.
        /// </summary>
        public virtual VValueEntityType ValueEntityType { get { return mValueEntityType; } }
        #endregion
        #endregion

        #region Virtual
        /// <summary>
        /// Subclasses supply the data type, which the value filter maps in AcceptDataTypes; a value
        /// outside the listed cases maps to None there.
        /// </summary>
        public abstract VVEDataType DataType { get; }
        public abstract VFEPRole Role { get; }
        /// <summary>
        /// The single-byte marshalling on these getters matters only when they are called through
        /// native interop.
        /// </summary>
        public abstract bool IsServiceOriented { [return: MarshalAs(UnmanagedType.U1)] get; }
        public abstract bool IsFieldOriented { [return: MarshalAs(UnmanagedType.U1)] get; }
        public abstract bool IsMappedSemanticSignal { [return: MarshalAs(UnmanagedType.U1)] get; }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Both paths set mIsDisposed, so, unlike the configurators, the flag is set whether
        /// disposal comes from Dispose() or from the false path.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                DisposeImpl();
            else
            {
                FinalizeImpl();
            }
        }
        #endregion

        // **************************************************************************
        // Data members
        // **************************************************************************
        protected bool mIsDisposed;
        /// <summary>
        /// Never null after construction because the constructor throws first.
        /// </summary>
        private String mName;
        private String mPath;
        private VValueEntityType mValueEntityType;
    }
    #endregion
    #region VPDUGroupFilter
    /// <summary>
    /// Has no state; disposing it does nothing.
    /// </summary>
    internal class VPDUGroupFilter : IPDUGroupFilter
    {
        public VPDUGroupFilter() { /* Do nothing */ }
    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        #region Protected Helpers
        protected void DisposeImpl()
        { /* Do nothing */ }
    
        protected void FinalizeImpl()
        { /* Do nothing */ }
        #endregion
    
        #region Protected Methods
         [HandleProcessCorruptedStateExceptions]
         protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        #endregion
    }
    #endregion
}
#endregion
