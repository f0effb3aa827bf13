using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using JaldaNex.Serialization;
using JaldaNex.Serializer;
using JaldaNex.StartValues.Helpers;
using JaldaNex.StartValuesService;
using JaldaNex.ValueObjects;
using Vector.Common.DevExpress;

namespace JaldaNex.StartValues.Model
{
    /// <summary>
    /// Class that represents one start value, that is one value obejct with a certain value 
    /// which may be given at startup. Currently supported are signals, system variables 
    /// environment variables. Start values are able to handle both physical representations of
    /// those values and the raw (bus) values.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 6)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506: Avoid excessive class coupling", Justification = "Easier maintenance for serialization")]
    public class StartValue : ISerializable, IDisposable, IStartValue
    {
        /// <summary>
        /// Configured value object this start value represents.
        /// </summary>
        private IConfiguredValueObject mConfiguredValueObject;
        
        /// <summary>
        /// Data type of the raw value.
        /// </summary>
        private Type mRawDataType;

        /// <summary>
        /// Data type of the physical value.
        /// </summary>
        private Type mPhysDataType;

        /// <summary>
        /// Initial value of the value object.
        /// </summary>
        private object mInitialValue;

        /// <summary>
        /// Physical representation of the value object's value.
        /// </summary>
        private object mPhysValue;

        /// <summary>
        /// Raw representation of the value object's value.
        /// </summary>
        private object mRawValue;
        
        /// <summary>
        /// Store if this start value is active for a RUN.
        /// </summary>
        private bool mActive = true;

        /// <summary>
        /// Raw representation of the start value in persistence format.
        /// </summary>
        private string mPersistentRawValue = string.Empty;

        /// <summary>
        /// Image index of the value object.
        /// </summary>
        private int mImageIndex = -1;

        /// <summary>
        /// Value table of the value object.
        /// </summary>
        private IValueTable mValueTable = null;

        /// <summary>
        /// Value description of the value object (value table description).
        /// </summary>
        private string mValueSymbol = string.Empty;

        /// <summary>
        /// Unit of the value object.
        /// </summary>
        private string mUnit = string.Empty;

        /// <summary>
        /// True, if this start value has been modified and needs to be validated, i.e. the 
        /// implementation's value needs to be updated.
        /// </summary>
        private bool mModified = true;


        /// <summary>
        /// Controller.
        /// </summary>
        [NonSerialized]
        private StartValuesController mController = null;

        /// <summary>
        /// Model.
        /// </summary>
        [NonSerialized]
        private StartValuesModel mModel = null;

        /// <summary>
        /// True = loaded from old persistence
        /// Backwards compatibility: before version 1.0.2 no raw value was saved into the 
        /// persistence file.
        /// </summary>
        private bool mLoadedFromOldPersistence = false;
        
        /// <summary>
        /// True, if this start value has already been initialized with a value.
        /// </summary>
        private bool mIsInitialized = false;

        /// <summary>
        /// Phys representation of the start value.
        /// </summary>
        private string mPhysValueString = "";

        /// <summary>
        /// Raw representation of the start value.
        /// </summary>
        private string mRawValueString = "";
                
        /// <summary>
        /// True, in case this SV has a valid ConfiguredValueObject, else false.
        /// </summary>
        private bool mIsValid = false;

        /// <summary>
        /// Signal based configured value object stored for service signals during serialization.
        /// </summary>
        private IConfiguredValueObject mDummyConfiguredValueObject;

        /// <summary>
        /// ID of the group this start value belongs to.
        /// </summary>
        private int mGroupID = -2;

        /// <summary>
        /// Comment.
        /// </summary>
        private string mComment = "";

        /// <summary>
        /// Symbol free input text.
        /// </summary>
        private string mSymbolFreeInputText = "";


        /// <summary>
        /// While true, setting Active always marks the start value modified even if the flag is
        /// unchanged, and ValidationRequired stays true regardless of mModified.
        /// </summary>
        public bool DbConnectionLost { get; set; }

        /// <summary>
        /// Returns if this Start Value is active for a RUN.
        /// </summary>
        public bool Active
        {
            get
            {
                return mActive;
            }
            set
            {
                // The lost-connection flag forces a write so the value is pushed again once the
                // database is back, even when the user re-selects the same state.
                if ((mActive != value) || (DbConnectionLost == true))
                {
                    mActive = value;
                    SetModified();
                }
            }
        }

        /// <summary>
        /// Gets / sets the ValueObject. In case any ConfiguredValueObject was set before it
        /// it will be disposed.
        /// </summary>
        public IConfiguredValueObject ConfiguredValueObject
        {
            get
            {
                return mConfiguredValueObject;
            }
            set
            {
                // no modified status change if the new configured value object equals the old one
                if (!ValueHelpers.Equals(mConfiguredValueObject, value))
                {
                    // dispose old configured value object (no modified status change if we already had a configured value object)
                    DisposeObject(ref mConfiguredValueObject);
                    // new configured value object
                    if (ValueHelpers.IsValidConfiguredValueObject(value))
                    {
                        // Only a valid object is kept and subscribed; an invalid one is disposed
                        // here, so the field stays null and the setter takes ownership of whatever
                        // is passed in.
                        mConfiguredValueObject = value;
                        RegisterObject();
                    }
                    else
                    {
                        // The caller's reference is disposed in every path that does not keep it,
                        // so callers must not use the object after assigning it.
                        DisposeObject(ref value);
                    }
                    // reset members (reset value if no configured value object)
                    if (!mIsInitialized)
                    {
                        // The value is reset only on the first assignment.
                        InitMembers(true);
                    }
                    else
                    {
                        // Once initialized, switching objects keeps the entered value and only
                        // refreshes the data types, value table, initial value, image index and unit.
                        InitMembers(false);
                    }
                    mImageIndex = ValueHelpers.GetImageIndex(value);
                    mUnit = ValueHelpers.GetUnit(value);
                    SetModified();
                }
                else // dispose useless configured value object
                {
                    // An equal object is still consumed and disposed, because the setter owns
                    // every object handed to it.
                    DisposeObject(ref value);
                }
            }
        }


        /// <summary>
        ///  Retrieves the physical's value type of the ConfiguredValueObject object. Mostly,
        ///  this is also the type of the underlying implementation's value.
        /// </summary>
        /// <returns>
        /// Physical's value type.
        /// </returns>
        public Type GetPhysValueType()
        {
            if (mConfiguredValueObject == null)
            {
                return null;
            }

            IValueObject valueObject = mConfiguredValueObject.GetValueObject();

            if (valueObject == null)
            {
                return null;
            }

            Type rawValueType = valueObject.RawValueType;
            Type valueType = valueObject.ValueType;
            
            // case: sysvar/envvar string or byte array
            // (there is no difference in value type -> use raw type)
            if (!ValueHelpers.IsSignal(mConfiguredValueObject, ref rawValueType, ref valueType))
            {
                if ((rawValueType == typeof(string)) || (rawValueType == typeof(byte[])))
                {
                    valueType = rawValueType;
                }
            }

            return valueType;
        }


        public object PhysValue
        {
            get
            {
                return mPhysValue;
            }
            private set
            {
                // The typed text is kept even when it cannot be converted, so the editor shows the
                // input rather than reverting to the last valid value.
                mPhysValueString = ValueHelpers.ToString(value);
                if (ValueHelpers.CanConvert(mPhysDataType, value))
                {
                    object newValue = ValueHelpers.ConvertValueType(mPhysDataType, value);

                    // Raw value, symbol and modified state are updated only on a real change,
                    // which avoids a needless write to the model when the same value is
                    // re-entered.
                    if ((mPhysValue == null) || (!mPhysValue.Equals(newValue)))
                    {
                        mPhysValue = newValue;
                        mPhysValueString = ValueHelpers.ToString(mPhysValue);
                        // update members
                        mRawValue = ValueHelpers.PhysToRaw(mConfiguredValueObject, mRawDataType, mPhysValue, mController.IsCANoe);
                        mValueSymbol = ValueHelpers.GetValueTableEntryDescription(mValueTable, mPhysValue);

                        SetModified();
                    }
                }
                // Refreshed in every path so the raw text always matches mRawValue, even if the
                // physical input was rejected.
                mRawValueString = ValueHelpers.ToString(mRawValue);
            }
        }


        public object RawValue
        {
            get
            {
                return mRawValue;
            }
            private set
            {
                mRawValueString = ValueHelpers.ToString(value);
                // The physical text first mirrors the raw input, so a non-convertible entry such
                // as free text is shown in both columns.
                mPhysValueString = mRawValueString;
                // Hex input, for example "0x1F", is parsed as hexadecimal, and its formatted hex
                // text is kept instead of the decimal form.
                bool CheckForHexInput = ValueHelpers.IsHexadecimalNumber(mRawValueString);
                // can the new value be converted into the raw value data type?
                if (ValueHelpers.CanConvert(mRawDataType, value, CheckForHexInput))
                {
                    // assign and convert new value
                    object newValue = ValueHelpers.ConvertValueType(mRawDataType, value, CheckForHexInput);

                    if ((mRawValue == null) || (!mRawValue.Equals(newValue)))
                    {
                        // update members
                        mRawValue = newValue;
                        mRawValueString = CheckForHexInput ? ValueHelpers.FormatHex(mRawValueString) :  ValueHelpers.ToString(mRawValue);
                        // The physical value is always derived from the raw value, which stays the
                        // primary value in this setter.
                        mPhysValue = ValueHelpers.RawToPhys(mConfiguredValueObject, mPhysDataType, mRawValue, mController.IsCANoe);
                        mPhysValueString = ValueHelpers.ToString(mPhysValue);
                        mValueSymbol = ValueHelpers.GetValueTableEntryDescription(mValueTable, mPhysValue);

                        SetModified();
                    }
                    else
                    {
                        mPhysValueString = ValueHelpers.ToString(mPhysValue);
                    }
                }
                else
                {

                    // Marked modified even when conversion fails, so the unparsed text still
                    // triggers validation.
                    SetModified();
                }
            }
        }


        /// <summary>
        /// Value Object Changed. (reset modified status)
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        void ValueObjectChanged(object sender, IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            // A changed underlying object invalidates the cached types and value table; the next
            // InitMembers call rebuilds them from the new object.
            mIsInitialized = false;
            mModified = true;
            // update "GetStartValueCount()"
            mModel.SetModified(false, false);
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controller">Controller.</param>
        public StartValue(StartValuesController controller)
        {
            mController = controller;
            mModel = mController.Model;
        }


        /// <summary>
        /// Register the ConfiguredValueObject
        /// </summary>
        private void RegisterObject()
        {
            if (mConfiguredValueObject != null)
            {
                mConfiguredValueObject.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(ValueObjectChanged);
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">
        /// A SerializationInfo object containing the information required to serialize the
        /// ISerializable object.
        /// </param>
        /// <param name="context">
        /// A StreamingContext structure containing the source and destination of the serialized
        /// stream associated with the ISerializable object.
        /// </param>
        public StartValue(SerializationInfo info, StreamingContext context)
        {
            // Note: As this method is only used for deserialization / restoring from persistence
            // this method has to support deserialization of ALL past versions, so the version has
            // to be checked when restoring certain members.

            //Retrieve the values from the serialization stream and assign them to the local variables.
            SerializationVersion storedVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            if (storedVersion.IsGreaterOrEqualTo(1, 0, 5))
            {
                IConfiguredValueObject tConfiguredValueObject = (IConfiguredValueObject)info.GetValue("ConfiguredValueObject", typeof(IConfiguredValueObject));

                // Check if there is a signal: System systemVariableSignal and system environmentVariableSignal are not supported
                foreach (SerializationEntry item in info)
                {
                    if (item.Name == "ConfiguredValueObjectServiceSignal")
                    {
                        ServiceSignalWrapper tServiceSignalWrapper = (ServiceSignalWrapper)info.GetValue("ConfiguredValueObjectServiceSignal", typeof(ServiceSignalWrapper));
                        if (tServiceSignalWrapper != null)
                        {
                            mConfiguredValueObject = tServiceSignalWrapper.ConfiguredValueObjectServiceSignal;
                            //No longer need the configured value object signal, dispose it
                            tConfiguredValueObject.Dispose();
                        }
                        break;
                    }
                }
                if (mConfiguredValueObject == null)
                {
                    mConfiguredValueObject = tConfiguredValueObject;
                }
                // Only a double physical value was stored up to this point; the flag makes
                // InitMembers rebuild the raw value from it unless a later section supplies the
                // raw string.
                mPhysValue = info.GetDouble("PhysValueDouble");
                mLoadedFromOldPersistence = true;
            }
            else if (storedVersion.IsGreaterOrEqualTo(1, 0, 0))
            {
                // ConfiguredValueObject
                mConfiguredValueObject = (IConfiguredValueObject)info.GetValue("ConfiguredValueObject", typeof(IConfiguredValueObject));
                // PhysValue
                mPhysValue = info.GetDouble("PhysValueDouble");
                mLoadedFromOldPersistence = true;
            }
            if (storedVersion.IsGreaterOrEqualTo(1, 0, 1))
            {
                // Active
               mActive = info.GetBoolean("Active");
            }

            if (storedVersion.IsGreaterOrEqualTo(1, 0, 2))
            {
                // RawDataType
                mRawDataType = (Type)info.GetValue("DataType", typeof(Type));

                // Raw Value (String)
                mRawValueString = ValueHelpers.DeserializeString(info.GetString("RawValueString"));
                // From 1.0.2 the raw string is persisted, so the physical-to-raw rebuild is no
                // longer needed.
                mLoadedFromOldPersistence = false;
            }

            if (storedVersion.IsGreaterOrEqualTo(1, 0, 3))
            {
                // Group ID
                string text = info.GetString("StartValueGroupID");
                if (!string.IsNullOrEmpty(text))
                {
                    // Stored as "id|symbolName"; only the id before the first '|' is used. For
                    // example "3|Engine::Speed" gives group 3.
                    string[] parts = text.Split('|');
                    if (parts != null)
                    {
                        mGroupID = Convert.ToInt32(parts[0]);
                    }
                }

                // Comment
                mComment = ValueHelpers.DeserializeString(info.GetString("StartValueComment"));
            }

            if (storedVersion.IsGreaterOrEqualTo(1, 0, 4))
            {
                // test if hex
                if (!string.IsNullOrEmpty(info.GetString("RawValueStringHex")))
                {
                    mRawValueString = ValueHelpers.DeserializeString(info.GetString("RawValueStringHex"));
                }
            }
            if (storedVersion.IsGreaterOrEqualTo(1, 0, 6))
            {
                   mSymbolFreeInputText = ValueHelpers.DeserializeString(info.GetString("SymbolFreeInputText"));
                   if (mSymbolFreeInputText == null)
                   {
                       mSymbolFreeInputText = "";
                   }
            }
        }


        /// <summary>
        /// Init StartValue instance directly after deserialization
        /// </summary>
        /// <param name="onDeserialization">
        /// Is on deserialization?
        /// </param>
        /// <param name="controller">
        /// Controller.
        /// </param>
        public void Init(bool onDeserialization, StartValuesController controller)
        {
            // The controller and model are not serialized, so this must run after deserialization
            // before any setter that uses them is called.
            mController = controller;
            mModel = mController.Model;

            if (onDeserialization)
            {
                // The event subscription is lost in serialization and must be restored; new
                // instances subscribe through the ConfiguredValueObject setter instead.
                RegisterObject();
            }
        }


        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">
        /// The SerializationInfo to populate with data.
        /// </param>
        /// <param name="context">
        /// The destination (see StreamingContext) for this serialization.
        /// </param>
        /// <exception cref="SecurityException">
        /// The caller does not have the required permission.
        /// </exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Note: As this method is only used for serialization / writing a persistence file  
            // this method is version dependent and uses always and only the most current 
            // version.

            // version
            if (context.Context == null)
            {
                Versionable[] attributes = (Versionable[])Attribute.GetCustomAttributes(typeof(StartValue), typeof(Versionable));
                SerializationVersion v;
                if (attributes.Length > 0)
                {
                    Versionable t = attributes[0];
                    v = new SerializationVersion(t.Major, t.Minor, t.Patch);
                }
                else
                {
                    v = new SerializationVersion();
                }
                info.AddValue("SerializationVersion", v);
            }

            //Serialize the configured value object
            if (mConfiguredValueObject is IConfiguredSomeIpServiceParameter)
            {
                info.AddValue("ConfiguredValueObjectServiceSignal", new ServiceSignalWrapper(mConfiguredValueObject));
                SymbolSelectionItem item = mConfiguredValueObject.GetSymbolicData();
                item.ItemType = SymbolItemType.Signal;
                mDummyConfiguredValueObject = mController.GetConfiguredValueObject(item);
                info.AddValue("ConfiguredValueObject", mDummyConfiguredValueObject);
            }
            else
            {
                info.AddValue("ConfiguredValueObject", mConfiguredValueObject);
            }

            // PhysValue
            if (mPhysValue is double || mPhysValue is int)
            {
                double physValue = 0;
                if (ValueHelpers.CanConvert(typeof(double), mPhysValue))
                {
                    physValue = (double)ValueHelpers.ConvertValueType(typeof(double), mPhysValue);
                }
                info.AddValue("PhysValueDouble", physValue);
            }
            else
            {
                info.AddValue("PhysValueDouble", 0);
            }

            // Active
            info.AddValue("Active", mActive);
            // RawDataType
            info.AddValue("DataType", mRawDataType);

            string symbolName = (mConfiguredValueObject != null) ? mConfiguredValueObject.GetSymbolicData().FullName : "";
            // The symbol name is stored next to the id, but only the id part is read back.
            info.AddValue("StartValueGroupID", ValueHelpers.SerializeString(mGroupID + "|" + symbolName));
            info.AddValue("StartValueComment", ValueHelpers.SerializeString(mComment));
                      
            // Hex text is written in decimal form under "RawValueString" for readers before 1.0.4,
            // with the hex text kept separately. If parsing fails, the hex text is written there
            // too.
            if (ValueHelpers.IsHexadecimalNumber(mRawValueString))
            {
                object tmpValue;
                
               
                //Array
                if (mRawValueString.Contains(ValueHelpers.Delimiter))
                {
                    if (ValueHelpers.TryParseIntArray(mRawValueString, true, out tmpValue))
                    {
                        string tmpValueString = ValueHelpers.ToString(tmpValue);
                        info.AddValue("RawValueString", ValueHelpers.SerializeString(tmpValueString));
                    }
                    else
                    {
                        info.AddValue("RawValueString", ValueHelpers.SerializeString(mRawValueString));
                    }
                
                }
                else //Single Value
                {
                    if (ValueHelpers.TryParseUInteger32(mRawValueString, true, out tmpValue))
                    {
                        string tmpValueString = ValueHelpers.ToString(tmpValue);
                        info.AddValue("RawValueString", ValueHelpers.SerializeString(tmpValueString));
                    }
                    else
                    {
                        info.AddValue("RawValueString", ValueHelpers.SerializeString(mRawValueString));
                    }
                    
                }
                info.AddValue("RawValueStringHex", ValueHelpers.SerializeString(mRawValueString));

            }
            else
            {
                // Raw Value (String)
                info.AddValue("RawValueString", ValueHelpers.SerializeString(mRawValueString));
                // An empty hex entry tells the reader to keep the decimal string.
                info.AddValue("RawValueStringHex", "");
            }
            info.AddValue("SymbolFreeInputText", ValueHelpers.SerializeString(mSymbolFreeInputText));

        }


        /// <summary>
        /// Dispose this StartValue object.
        /// </summary>
        public void Dispose()
        {
            // dispose configured value object
            mValueTable = null;
            // Unsubscribes before disposing, so a disposed object cannot call back into this
            // instance.
            DisposeObject(ref mConfiguredValueObject);
            if (mDummyConfiguredValueObject != null)
            {
                mDummyConfiguredValueObject.Dispose();
                mDummyConfiguredValueObject = null;
            }
        }


        /// <summary>
        /// Dispose the given ConfiguredValueObject.
        /// </summary>
        /// <param name="objectToDispose">
        /// ConfiguredValueObject to dispose. (For return value set to null, aslway)
        /// </param>
        private void DisposeObject(ref IConfiguredValueObject objectToDispose)
        {
            if (objectToDispose != null)
            {
                UnregisterObject(ref objectToDispose);
                objectToDispose.Dispose();
            }
            objectToDispose = null;
        }


        /// <summary>
        /// Dispose the given ValueObject.
        /// </summary>
        /// <param name="objectToDispose">
        /// ValueObject to dispose. (For return value set to null, aslway)
        /// </param>
        private void DisposeObject(ref IValueObject objectToDispose)
        {
            if (objectToDispose != null)
            {
                objectToDispose.Dispose();
            }
            objectToDispose = null;
        }


        /// <summary>
        /// Unregister / remove value object changed eventhandler
        /// </summary>
        /// <param name="objectToUnregister">
        /// ConfiguredValueObject to unregister.
        /// </param>
        private void UnregisterObject(ref IConfiguredValueObject objectToUnregister)
        {
            if (objectToUnregister != null)
            {
                objectToUnregister.ValueObjectChanged -= new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(ValueObjectChanged);
            }
        }


        /// <summary>
        /// Gets if this start value object has been initialized.
        /// Does short evaluation (the first assignment to its 'mConfiguredValueObject' variable
        /// will return false.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return mIsInitialized;
            }
        }


        /// <summary>
        /// Gets the image index.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                return mImageIndex;
            }
        }

        /// <summary>
        /// Gets or sets the physical string representation of the implementation's value.
        /// </summary>
        public string PhysValueString
        {
            get
            {
                return mPhysValueString;
            }
            set
            {
                // Throws NullReferenceException on null input; only a changed text is processed.
                if (mPhysValueString != value.ToString())
                {
                    mPhysValueString = value;

                    // try to parse and set PhysValue
                    object parsedValue;
                    // If the text is not a number and the raw text is empty, the raw side mirrors
                    // it. A non-empty raw text is left as it is.
                    if (ValueHelpers.TryConvertFromString(mPhysDataType, value, false, out parsedValue))
                    {
                        PhysValue = parsedValue;
                    }
                    // if the PhysValue is not a number, then write the Value also to the RawValue
                    else if (mRawValueString == string.Empty)
                    {
                        mRawValueString = mPhysValueString;
                    }
                    SetModified();
                }
            }
        }


        /// <summary>
        /// Sets / gets the raw representation of the implementation's value.
        /// </summary>
        public string RawValueString
        {
            get
            {
                return mRawValueString;
            }
            set
            {
                // Before initialization the same text is processed again, so the first load from
                // persistence still parses and converts it.
                if ((mRawValueString != value.ToString()) || (mIsInitialized == false))
                {
                    mRawValueString = value;

                    // try to parase and RawValue
                    object parsedValue;
                    bool CheckForHexInput = ValueHelpers.IsHexadecimalNumber(mRawValueString);
                    if (ValueHelpers.TryConvertFromString(mRawDataType, value, CheckForHexInput, out parsedValue))
                    {
                        // Hex input is passed on as formatted hex text rather than the parsed
                        // number, so RawValue can detect hex again and keep the notation.
                        RawValue = CheckForHexInput ? ValueHelpers.FormatHex(mRawValueString) : parsedValue;
                    }
                    else // not a number --> not processable as PhysValue and RawValue
                    {
                        mPhysValueString = mRawValueString;
                    }
                    SetModified();
                }
            }
        }


        /// <summary>
        /// Value table of the value object.
        /// </summary>
        public IValueTable ValueTable
        {
            get
            {
                return mValueTable;
            }
        }


        /// <summary>
        /// Value description (description of value table entry) of the value object's value.
        /// </summary>
        public string ValueSymbol
        {
            get
            {
                return mValueSymbol;
            }
            set
            {
                double newRawValue;
                // Only a description found in the value table takes effect; unknown symbols are
                // ignored without error.
                if (ValueHelpers.GetValueTableEntryValue(mValueTable, value, out newRawValue))
                {
                    // parse and set PhysValue
                    object newPhysValue = ValueHelpers.ConvertValueType(mPhysDataType, newRawValue);

                    // set PhysValue value (also on IConfiguredValueObject)
                    if ((mPhysValue == null) || !mPhysValue.Equals(newPhysValue))
                    {
                        mPhysValue = newPhysValue;
                        // Goes through RawValue so the raw text is updated; the physical value is
                        // then recomputed from raw, which may round it.
                        RawValue = ValueHelpers.PhysToRaw(mConfiguredValueObject, mRawDataType, mPhysValue, mController.IsCANoe);
                        mValueSymbol = ValueHelpers.GetValueTableEntryDescription(mValueTable, mPhysValue);

                        SetModified();
                    }
                }
            }
        }


        /// <summary>
        /// Gets the unit string of the value object.
        /// </summary>
        public string Unit
        {
            get
            {
                return mUnit;
            }
        }


        /// <summary>
        /// Get is validation required.
        /// </summary>
        public bool ValidationRequired
        {
            [SuppressMessage("Microsoft.Maintainability", "CA1500: Variable names should not match field name", MessageId = "mModified", Justification = "Property naming convention")]
            get
            {
                // Stays true while the database connection is lost, even after SetValidated.
                return mModified || DbConnectionLost;
            }
        }


        /// <summary>
        /// Gets / sets the group id this start value belongs to.
        /// </summary>
        public int GroupID
        {
            get
            {
                return mGroupID;
            }
            set
            {
                mGroupID = value;
            }
        }


        /// <summary>
        /// Gets / sets a comment for this start value object.
        /// </summary>
        public string Comment
        {
            get
            {
                return mComment;
            }
            set
            {
                mComment = value;
                // A comment change reaches the model with different flags than a value change, and
                // does not require validation.
                mModel.SetModified(false, true);
            }
        }


        /// <summary>
        /// Gets / sets a text and flag for symbol free input.
        /// </summary>
        public string SymbolFreeInputText
        {
            get
            {
                return mSymbolFreeInputText;
            }
            set
            {
                mSymbolFreeInputText = value;
            }
        }


        /// <summary>
        /// Gets if the current configured value object is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return mIsValid;
            }
            set
            {
                mIsValid = value;
            }
        }


        /// <summary>
        /// Set this start value object modified
        /// </summary>
        internal void SetModified()
        {
            // Changes made during initialization, such as InitMembers assigning RawValue, are not
            // reported to the model.
            if (mIsInitialized)
            {
                mModified = true;
                mModel.SetModified();
            }
        }


        /// <summary>
        /// Set this start value object validated
        /// </summary>
        public void SetValidated()
        {
            mModified = false;
        }


        /// <summary>
        /// Initialize value object and depedant members object with a value.
        /// Resets the value if no configured value, else the value object's initial value is
        /// used, or the dynamic value if it's a sysvar or envvar.
        /// </summary>
        public void InitMembers(bool resetValue)
        {
            // init members, except value (initialized after key members)
            mInitialValue = ValueHelpers.GetInitialValue(mConfiguredValueObject);
            mValueTable = ValueHelpers.GetValueTable(mConfiguredValueObject);
            mUnit = ValueHelpers.GetUnit(mConfiguredValueObject);
            mImageIndex = ValueHelpers.GetImageIndex(mConfiguredValueObject);
            mRawDataType = ValueHelpers.GetRawDataType(mConfiguredValueObject);
            mPhysDataType = GetPhysValueType();

            // init value depanding on "resetValue" flag
            if (resetValue)
            {
                // reset value to default value of value object
                if (mInitialValue == null)
                {
                    Type rawDataType = ValueHelpers.GetRawDataType(mConfiguredValueObject);
                    if (rawDataType != null)
                    {
                        // NOTE: Use specific value types to resolve overload
                        if (rawDataType.Equals(typeof(double)))
                        {
                            RawValue = (double)0;
                        }
                        else if (rawDataType.Equals(typeof(int)))
                        {
                            RawValue = (int)0;
                        }
                        else if (rawDataType.Equals(typeof(long)))
                        {
                            RawValue = (long)0;
                        }
                        else if (rawDataType.Equals(typeof(uint)))
                        {
                            RawValue = (uint)0;
                        }
                        else if (rawDataType.Equals(typeof(ulong)))
                        {
                            RawValue = (ulong)0;
                        }
                        else if (rawDataType.Equals(typeof(string)))
                        {
                            RawValue = string.Empty;
                        }
                        else if (rawDataType.Equals(typeof(byte[])))
                        {
                            RawValue = new byte[0];
                        }
                    }
                    else // no raw data type
                    {
                        RawValue = mInitialValue;
                    }
                }
                else // use value object's initial value
                {
                    RawValue = mInitialValue;
                }
            }
            else if (!mIsInitialized)  // show current value
            {
                // old persistent format
                if (mLoadedFromOldPersistence)
                {
                    RawValue = ValueHelpers.PhysToRaw(mConfiguredValueObject, mRawDataType, mPhysValue, mController.IsCANoe);
                }
                else  // new persistant format
                {
                    RawValueString = GetValidRawValueString(mRawValueString, mInitialValue, mRawDataType);
                }
                mLoadedFromOldPersistence = false;
            }
            // Set last, so SetModified does not fire for the assignments above.
            mIsInitialized = true;
        }


        /// <summary>
        /// Creates a valid StartValue.RawValueString from possibly invalid persistence data. 
        /// If not persistentRawValue can't be converted to initialValue's type/size, that part 
        /// of persistentRawValue will be ignored.
        /// </summary>
        /// <param name="initialValue">Initial value of signal.</param>
        /// <param name="persistentRawValue">RawValueString from persistence.</param>
        /// <param name="rawDataType">System.Type of signal value.</param>
        /// <returns>Assigned StartValue.RawValueString</returns>
        private string GetValidRawValueString(string persistentRawValue, object initialValue, Type rawDataType)
        {
            // correct values with wrong (application defined) array size
            if ((rawDataType == typeof(int[])) || (rawDataType == typeof(double[])))
            {
                string initialString = (initialValue is string) ? (string)initialValue : ValueHelpers.ToString(initialValue);
                persistentRawValue = ArrayEditHelper.AdaptArraySize(initialString, persistentRawValue);
            }

            bool CheckForHexInput = ValueHelpers.IsHexadecimalNumber(persistentRawValue);
            if (ValueHelpers.CanConvert(rawDataType, persistentRawValue, CheckForHexInput))
            {
                object convertedValue = ValueHelpers.ConvertValueType(rawDataType, persistentRawValue, CheckForHexInput);
                if (convertedValue != null)
                {
                    // Hex text is returned as stored; decimal text is normalized. Text that cannot
                    // be converted is returned unchanged.
                    persistentRawValue = CheckForHexInput ? persistentRawValue : ValueHelpers.ToString(convertedValue);
                }
            }


            return persistentRawValue;
        }


        /// <summary>
        /// Use current raw value (bus value).
        /// </summary>
        public void UseCurrentRuntimeValue()
        {
            // Replaces the configured value with the live bus value and marks it modified when it
            // differs.
            RawValue = mController.GetCurrentRawValue(mConfiguredValueObject);
        }
    }
}
