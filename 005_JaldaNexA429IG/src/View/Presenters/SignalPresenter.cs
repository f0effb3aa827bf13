/*
 * Presents one signal of a send list item's frame to a grid, keeping an editable copy of it in
 * step with the model signal and a shared frame payload. The constructor takes the model signal
 * for a database entry, subscribes to its change notifications and wraps a copy bound to the
 * provider's payload. The display properties read from that copy. Raw or physical value edits
 * change the copy, refresh the cached display strings and write the copy's payload back to the
 * provider. Model changes flow back through SignalPropertiesChanged, which copies the settings
 * into the copy and raises SignalSettingsModifiedInModel. DisconnectFromModel ends this link and
 * leaves the instance unusable.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.FrameSignalPayloadView;
using JaldaNex.SignalGenerators;
using Vector.ValidationFramework;

namespace JaldaNex.A429.IG.View.Presenters
{
    internal class SignalPresenter
    {
        /// <summary>
        /// Holds the grid field names of the bindable properties, derived once when the nested type
        /// is first used. AssignColumnValueToSignalPresenter compares GridColumn.FieldName against
        /// them.
        /// </summary>
        internal static class PropertyNames
        {
            internal static readonly string StartBit;
            internal static readonly string Length;
            internal static readonly string Name;
            internal static readonly string DatabaseComment;
            internal static readonly string Unit;
            internal static readonly string RawValue;
            internal static readonly string RawValueStepSize;
            internal static readonly string PhysicalValue;
            internal static readonly string PhysicalStepSize;
            internal static readonly string ValueGeneratorType;

            static PropertyNames()
            {
                var lengthParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                // Builds p => p.StartBit from the getter's MethodInfo, which Expression.Property
                // accepts as a property accessor, and hands the lambda to GetMemberName. If a
                // getter were renamed, GetMethod would return null and the type initializer would
                // throw on first use.
                StartBit = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, string>>(Expression.Property(lengthParameter, typeof(SignalPresenter).GetMethod("get_StartBit")), lengthParameter));

                var startBitParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                Length = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, string>>(Expression.Property(startBitParameter, typeof(SignalPresenter).GetMethod("get_Length")), startBitParameter));

                var nameParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                Name = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, string>>(Expression.Property(nameParameter, typeof(SignalPresenter).GetMethod("get_Name")), nameParameter));

                var commentParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                DatabaseComment = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, string>>(Expression.Property(commentParameter, typeof(SignalPresenter).GetMethod("get_DatabaseComment")), commentParameter));

                var unitParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                Unit = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, string>>(Expression.Property(unitParameter, typeof(SignalPresenter).GetMethod("get_Unit")), unitParameter));

                var rawValueParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                RawValue = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, string>>(Expression.Property(rawValueParameter, typeof(SignalPresenter).GetMethod("get_RawValue")), rawValueParameter));

                var rawValueStepSizeParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                RawValueStepSize = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, string>>(Expression.Property(rawValueStepSizeParameter, typeof(SignalPresenter).GetMethod("get_RawValueStepSize")), rawValueStepSizeParameter));

                var physicalValueParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                // The lambda's result type must match the property type, here
                // HighlightableValue<string> and at the last entry SignalGeneratorTypeWrapper.
                // Expression.Lambda rejects a mismatch with an ArgumentException.
                PhysicalValue = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, HighlightableValue<string>>>(Expression.Property(physicalValueParameter, typeof(SignalPresenter).GetMethod("get_PhysicalValue")), physicalValueParameter));

                var physicalStepSizeParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                PhysicalStepSize = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, string>>(Expression.Property(physicalStepSizeParameter, typeof(SignalPresenter).GetMethod("get_PhysicalStepSize")), physicalStepSizeParameter));

                var valueGeneratorTypeParameter = Expression.Parameter(typeof(SignalPresenter), "p");
                ValueGeneratorType = ReflectionUtilities.GetMemberName(Expression.Lambda<Func<SignalPresenter, SignalGeneratorTypeWrapper>>(Expression.Property(valueGeneratorTypeParameter, typeof(SignalPresenter).GetMethod("get_ValueGeneratorType")), valueGeneratorTypeParameter));
            }
        }

        #region private members

        private SendListItem mSendListItem;
        /// <summary>
        /// The model signal; its PropertiesChanged event drives SignalPropertiesChanged until
        /// DisconnectFromModel.
        /// </summary>
        private FrameSignalBase mSignalInModel;

        /// <summary>
        /// Display values cached from the view copy. Only UpdateSignalDataForView and
        /// DisconnectFromModel change them, so they keep their last values while the copy is not
        /// valid.
        /// </summary>
        private string mRawValue;
        private HighlightableValue<string> mPhysicalValue;
        private string mPhysicalStepSize;
        private string mRawValueStepSize;

        /// <summary>
        /// The provider that UpdatePayloadAndSignalProperties writes edited payload bytes into.
        /// </summary>
        private IFramePayloadProvider mPayloadProvider;

        #endregion

        #region inner data members

        /// <summary>
        /// Generator settings snapshot, overwritten from the view copy on each valid refresh.
        /// </summary>
        private SignalGeneratorTypeWrapper mValueGeneratorTypeWrapper;
        private GeneratorStatus mValueGeneratorStatus;
        private bool mStartAtMeasurement;

        #endregion

        internal SignalPresenter(SendListItem item, DatabaseSignalEntry dbEntry, IFramePayloadProvider payloadProvider)
        {
            ValidationResultContainer = new GUIValidator();
            mPayloadProvider = payloadProvider;
            mSendListItem = item;
            // The model signal is looked up in the item's frame by database entry.
            mSignalInModel = item.Frame.GetFrameSignal(dbEntry);
            // While subscribed, the model holds a reference to this presenter; DisconnectFromModel
            // removes the handler.
            mSignalInModel.PropertiesChanged += SignalPropertiesChanged;

            // The view works on a copy bound to the provider's current payload, so grid edits do
            // not change the model signal directly.
            SignalInViewWrapper = new FrameSignalBaseViewWrapper(FrameSignalFactory.CreateFrameSignalCopy(mSignalInModel, payloadProvider.FramePayload), payloadProvider);
            // UpdateSignalDataForView dereferences SignalInViewWrapper, which is null until the
            // line above assigns it.
            UpdateSignalDataForView(); //Must be executed after creation of Copy!!
        }

        internal void DisconnectFromModel()
        {
            // Unsubscribe first: a later model notification would reach SignalPropertiesChanged,
            // which dereferences SignalInViewWrapper, and that wrapper is set to null below.
            mSignalInModel.PropertiesChanged -= SignalPropertiesChanged;

            SignalInViewWrapper.SignalInView.Invalidate();
            mSignalInModel = null;

            // Detach the wrapper from the provider before releasing it. Afterwards any member that
            // goes through SignalInViewWrapper throws NullReferenceException, so the presenter
            // must not be used again.
            SignalInViewWrapper.DisconnectFromPayloadProvider();
            SignalInViewWrapper = null;

            mSendListItem = null;

            // The cached values are cleared. PhysicalValue now returns null.
            this.mRawValue = string.Empty;
            this.mPhysicalValue = null;
            this.mPhysicalStepSize = string.Empty;
            mRawValueStepSize = string.Empty;
        }

        internal SendListItem GetSendListItem()
        {
            // Returns null once DisconnectFromModel has run.
            return mSendListItem;
        }

        private void SignalPropertiesChanged(object sender, EventArgs e)
        {
            // Both the view copy and the model must be valid. Otherwise the notification is
            // dropped and the cached strings keep their previous values.
            if (SignalInViewWrapper.SignalInView.IsDataBaseAndPayloadValid && mSignalInModel.IsDataBaseAndPayloadValid)
            {
                // The model settings go into the copy before the refresh, so the cached strings
                // and the event handlers see the new state.
                SignalInViewWrapper.SignalInView.CopySettingsFrom(mSignalInModel);
                UpdateSignalDataForView();
                OnSignalPropertiesModifiedInModel(EventArgs.Empty);
            }
        }
        
        private void UpdateSignalDataForView()
        {
            // When the copy is invalid nothing is refreshed. Before the first valid refresh the
            // cached string fields are still null.
            if (SignalInViewWrapper.SignalInView.IsDataBaseAndPayloadValid)
            {
                mRawValue = SignalInViewWrapper.SignalInView.GetRawValueAsString();
                mRawValueStepSize = SignalInViewWrapper.SignalInView.GetRawStepSizeAsString();

                string physicalValue = SignalInViewWrapper.SignalInView.GetPhysicalValueAsString();
                // The second argument marks the value for highlighting when out of limits. If
                // IsPhysicalValueWithinLimits returns false for the string, true is passed.
                this.mPhysicalValue = new HighlightableValue<string>(physicalValue, !SignalInViewWrapper.SignalInView.IsPhysicalValueWithinLimits(physicalValue));
                mPhysicalStepSize = SignalInViewWrapper.SignalInView.GetPhysicalStepSizeAsString();

                // A missing generator maps to GeneratorType.None. This overwrites any type set
                // through ValueGeneratorType, so a GUI choice survives a refresh only if it
                // matches the copy's ValueGenerator.
                if (SignalInViewWrapper.SignalInView.ValueGenerator == null)
                    mValueGeneratorTypeWrapper = new SignalGeneratorTypeWrapper(GeneratorType.None);
                else
                    mValueGeneratorTypeWrapper = new SignalGeneratorTypeWrapper(SignalInViewWrapper.SignalInView.ValueGenerator.Type);
                mValueGeneratorStatus = SignalInViewWrapper.SignalInView.ValueGeneratorState;

                mStartAtMeasurement = SignalInViewWrapper.SignalInView.StartAtMeasurementStart;
            }
        }

        internal byte[] GetPayload()
        {
            // Returns the payload bytes as the view copy currently holds them.
            return SignalInViewWrapper.SignalInView.GetPayload();
        }

        internal void ConnectToPayload(IFramePayloadProvider payloadProvider)
        {
            // Rebinds the copy to the provider's current payload, then refreshes the cached
            // strings from it.
            SignalInViewWrapper.SignalInView.ConnectToPayload(payloadProvider.FramePayload);
            UpdateSignalDataForView();
        }

        /// <summary>
        /// Assigns the given value to this signal presenter if it corresponds to the given column.
        /// </summary>
        /// <param name="column">the column of the new value</param>
        /// <param name="value">the new value to assign to this signal</param>
        /// <returns>True if the validation returns no error, otherwise false.</returns>
        internal bool AssignColumnValueToSignalPresenter(DevExpress.XtraGrid.Columns.GridColumn column, object value)
        {
            // Each branch goes through the property setter, so the edit reaches the view copy. It
            // then returns AreValuesValid, which this class never assigns, so the result is
            // whatever a caller last stored there.
            if (column.FieldName == PropertyNames.RawValue)
            {
                // A value that is not a string throws InvalidCastException here.
                RawValue = (string)value;
                return AreValuesValid;
            }
            else if (column.FieldName == PropertyNames.PhysicalValue)
            {
                // "as" turns any other type into null. The PhysicalValue setter then throws
                // NullReferenceException when it reads value.Value.
                PhysicalValue = value as HighlightableValue<string>;
                return AreValuesValid;
            }
            else if (column.FieldName == PropertyNames.RawValueStepSize)
            {
                RawValueStepSize = (string)value;
                return AreValuesValid;
            }
            else if (column.FieldName == PropertyNames.PhysicalStepSize)
            {
                PhysicalStepSize = (string)value;
                return AreValuesValid;
            }
            else if (column.FieldName == PropertyNames.ValueGeneratorType)
            {
                ValueGeneratorType = (SignalGeneratorTypeWrapper)value;
                return AreValuesValid;
            }

            // Read-only columns such as StartBit, Length, Name, DatabaseComment and Unit also end
            // here.
            throw new InvalidOperationException("Cannot assign value of unknown column to signal item!");
        }

        /// <summary>
        /// Sets and gets the flag to start signal generator at the beginning of a measurement.
        /// </summary>
        internal bool StartGeneratorAtMeasurementStart
        {
            get
            {
                // Reports false whenever the copy has no generator, whatever flag is stored.
                if (SignalInViewWrapper.SignalInView.ValueGenerator == null)
                    return false;
                else
                    return mStartAtMeasurement;
            }
            set
            {
                // Ignored without a generator. The stored flag is also replaced from the copy on
                // each valid refresh.
                if (SignalInViewWrapper.SignalInView.ValueGenerator != null)
                    mStartAtMeasurement = value;
            }
        }

        /// <summary>
        /// Gets or sets the value generator type of the signal.
        /// </summary>
        public SignalGeneratorTypeWrapper ValueGeneratorType
        {
            get { return mValueGeneratorTypeWrapper; }
            set 
            { 
                // Only the cached wrapper changes here. Handlers of SignalPropertiesChangedInGUI
                // receive this presenter and can read the new type.
                this.mValueGeneratorTypeWrapper = value;
                OnSignalPropertiesChangedInGUI(new SignalPresenterEventArgs(this));
            }
        }

        /// <summary>
        /// Gets or sets the state of the signal generator.
        /// </summary>
        internal GeneratorStatus ValueGeneratorState
        {
            get
            {
                // Without a generator the state always reads IsOff.
                if (SignalInViewWrapper.SignalInView.ValueGenerator == null)
                    return GeneratorStatus.IsOff;
                else
                    return mValueGeneratorStatus;
            }
            set
            {
                // Without a generator any assigned state is stored as IsOff.
                if (SignalInViewWrapper.SignalInView.ValueGenerator != null)
                    mValueGeneratorStatus = value;
                else
                    mValueGeneratorStatus = GeneratorStatus.IsOff;
            }
        }

        internal Vector.ValidationFramework.GUIValidator ValidationResultContainer { get; private set; }

        internal bool UseHexadecimalNumberFormat
        {
            get
            {
                return SignalInViewWrapper.SignalInView.UseHexadecimalNumberFormat;
            }
            set
            {
                // Refreshes only on a change, so the cached raw and step strings are re-rendered
                // in the new number format. Assigning the current value does nothing.
                if (SignalInViewWrapper.SignalInView.UseHexadecimalNumberFormat != value)
                {
                    SignalInViewWrapper.SignalInView.UseHexadecimalNumberFormat = value;
                    UpdateSignalDataForView();
                }
            }
        }

        /// <summary>
        /// Defaults to false. It is only ever set from outside this class.
        /// </summary>
        internal bool AreValuesValid { get; set; }

        internal List<SignalValueTableEntry> ValueTable
        {
            get
            {
                return SignalInViewWrapper.SignalInView.ValueTable;
            }
        }

        internal FrameSignalBaseViewWrapper SignalInViewWrapper { get; private set; }

        internal FrameSignalBase SignalInModel
        {
            get { return mSignalInModel; }
        }

        internal DatabaseSignalEntry DBEntry
        {
            get
            {
                return SignalInViewWrapper.SignalInView.DBEntry;
            }
        }

        internal bool IsMultiplexor
        {
            get
            {
                return SignalInViewWrapper.SignalInView.IsMultiplexor;
            }
        }

        internal bool IsMultiplexed
        {
            get
            {
                return SignalInViewWrapper.SignalInView.IsMultiplexed;
            }
        }

        /// <summary>
        /// Delegates to the copy's IsActive, evaluated against the payload the copy is bound to.
        /// </summary>
        internal bool IsVisibleWithCurrentPayload
        {
            get
            {
                return SignalInViewWrapper.SignalInView.IsActive();
            }
        }

        public string StartBit
        {
            get
            {
                // The numeric start bit is turned into a string for the grid column.
                return SignalInViewWrapper.SignalInView.StartBit.ToString();
            }
        }

        public string Length
        {
            get
            {
                return SignalInViewWrapper.SignalInView.LengthInBits.ToString();
            }
        }

        public string Name
        {
            get
            {
                return SignalInViewWrapper.SignalInView.Name;
            }
        }

        public string DatabaseComment
        {
            get
            {
                return SignalInViewWrapper.SignalInView.DatabaseComment;
            }
        }

        public string RawValue
        {
            get
            {
                return mRawValue;
            }
            set
            {
                // The raw value is set on the copy, then the cache is refreshed and the payload
                // pushed. No SignalPropertiesChangedInGUI is raised here, unlike the step size
                // setters.
                SignalInViewWrapper.SignalInView.SetRawValue(value);
 
                UpdatePayloadAndSignalProperties();
            }
        }

        public string RawValueStepSize
        {
            get
            {
                return mRawValueStepSize;
            }
            set
            {
                // The current number format flag is passed along with the step size. Step sizes do
                // not alter the payload, so only the cache is refreshed before the GUI event is
                // raised.
                SignalInViewWrapper.SignalInView.SetRawStepSize(value, UseHexadecimalNumberFormat);
                UpdateSignalDataForView();
                OnSignalPropertiesChangedInGUI(new SignalPresenterEventArgs(this));
            }
        }

        public HighlightableValue<string> PhysicalValue
        {
            get
            {
                return mPhysicalValue;
            }
            set
            {
                // A null value throws NullReferenceException here, before the copy is changed.
                SignalInViewWrapper.SignalInView.SetPhysicalValue(value.Value);
                UpdatePayloadAndSignalProperties();
            }
        }

        public string PhysicalStepSize
        {
            get
            {
                return mPhysicalStepSize;
            }
            set
            {
                // Like the raw step size, this only refreshes the cache and raises the GUI event;
                // the payload is left as it is.
                SignalInViewWrapper.SignalInView.SetPhysicalStepSize(value);
                UpdateSignalDataForView();
                OnSignalPropertiesChangedInGUI(new SignalPresenterEventArgs(this));
            }
        }

        public string Unit
        {
            get { return SignalInViewWrapper.SignalInView.Unit; }
        }

        internal bool IncreasePhysicalValue()
        {
            // The copy reports whether a step was made. Only then are the cache and payload
            // updated, and the flag is returned to the caller.
            bool result = SignalInViewWrapper.SignalInView.IncreasePhysicalValue();
            if(result)
                UpdatePayloadAndSignalProperties();
            return result;
        }

        internal bool DecreasePhysicalValue()
        {
            bool result = SignalInViewWrapper.SignalInView.DecreasePhysicalValue();
            if(result)
                UpdatePayloadAndSignalProperties();
            return result;
        }

        internal bool IncreaseRawValue()
        {
            bool result = SignalInViewWrapper.SignalInView.IncreaseRawValue();
            if (result)
                UpdatePayloadAndSignalProperties();
            return result;
        }

        internal bool DecreaseRawValue()
        {
            bool result = SignalInViewWrapper.SignalInView.DecreaseRawValue();
            if (result)
                UpdatePayloadAndSignalProperties();
            return result;
        }

        private void UpdatePayloadAndSignalProperties()
        {
            // Refresh the cached strings first, then assign the copy's current payload bytes to
            // the provider, so both reflect the same edit.
            UpdateSignalDataForView();
            mPayloadProvider.FramePayload = SignalInViewWrapper.SignalInView.GetPayload();
        }

        /// <summary>
        /// Indicates, if the signal can be edited.
        /// (Has a valid database and frame identification.)
        /// </summary>
        /// <returns>True if the signal is valid for editing.</returns>
        internal bool IsEditable()
        {
            // This is the same validity check that gates UpdateSignalDataForView, so uneditable
            // signals keep stale cached values.
            return SignalInViewWrapper.SignalInView.IsDataBaseAndPayloadValid;
        }

        ///<summary>
        /// Occurs when signal properties have been changed in the GUI.
        ///</summary>
        internal event EventHandler<SignalPresenterEventArgs> SignalPropertiesChangedInGUI;

        ///<summary>
        /// Raises the SignalPropertiesChangedInGUI event.
        ///</summary>
        protected virtual void OnSignalPropertiesChangedInGUI(SignalPresenterEventArgs e)
        {
            // Raised only when at least one handler is attached; the sender is this presenter.
            if (SignalPropertiesChangedInGUI != null)
            {
                SignalPropertiesChangedInGUI(this, e);
            }
        }


        ///<summary>
        /// Occurs when the signal settings have been modified in the model.
        ///</summary>
        internal event EventHandler SignalSettingsModifiedInModel;

        ///<summary>
        /// Raises the SignalSettingsModifiedInModel event.
        ///</summary>
        protected virtual void OnSignalPropertiesModifiedInModel(EventArgs e)
        {
            // Raises SignalSettingsModifiedInModel. SignalPropertiesChanged calls it after the
            // copy has taken the model's settings and been refreshed.
            if (SignalSettingsModifiedInModel != null)
            {
                SignalSettingsModifiedInModel(this, e);
            }
        }
    }
}
