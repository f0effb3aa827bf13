using System;
using System.Collections.Generic;

using Vector.COMdbLib;

using JaldaNex.ValueObjects;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Trigger;
using System.Globalization;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Describes and handles values of a service CAN signal.
    /// </summary>
    internal class ServiceSignalValueDescription : IValueDescription
    {
        #region fields
        private IMonitoredSignal mOwner;

        /// <summary>
        /// mDBDataTypeDecl and its encoding access may be null. GetValueDescFromPhysValue,
        /// GetSymbolicValues and GetValueSymbolic check both.
        /// </summary>
        private IConfiguredValueObject mConfObj;
        private IDataTypeDeclaration mDBDataTypeDecl;

        private IValueObject mValueObj;
        private IValueTable mValTable;
        #endregion

        #region IValueDescription members
        /// <summary>
        /// Options specifying which of the following members are set.
        /// </summary>
        public MinMaxOptions DescriptionOptions { get; private set; }
        /// <summary>
        /// Minimum value (in physical unit).
        /// </summary>
        public double Min { get; private set; }
        /// <summary>
        /// Maximum value (in physical unit).
        /// </summary>
        public double Max { get; private set; }
        /// <summary>
        /// True if the value is an integer value
        /// </summary>
        public bool IsIntegerValue { get; private set; }
        /// <summary>
        /// returns true if there is an initial value
        /// </summary>
        public bool HasInitValue
        {
            // Service signals never have an initial value. GetInitialValue matches this by always
            // returning false with 0 and empty text.
            get { return false; }
        }
        /// <summary>
        /// Last translated value. Is directly used in the measurement pane instead
        /// of translating it by each request.
        /// </summary>
        public Value LastValue { get; set; }
        public bool GetInitialValue(out double initValue, out string initValueText)
        {
            initValue = 0.0;
            initValueText = string.Empty;
            return false;
        }
        /// <summary>
        /// True if the value is binary.
        /// </summary>
        public bool IsBinary
        {
            get
            {
                // DescriptionOptions is never assigned in this class, so the result depends
                // entirely on the default flags.
                return ((DescriptionOptions & MinMaxOptions.eHasMax) != 0 && (DescriptionOptions & MinMaxOptions.eHasMin) != 0 && Max - Min == 1);
            }
        }

        /// <summary>
        /// Returns the symbolic value that belonges to the 
        /// specified physical value.
        /// </summary>
        /// <param name="value">Physical value</param>
        /// <returns></returns>
        public SymbolicValue GetSymbolicValue(double value)
        {
            return new SymbolicValue(value, GetValueDescFromPhysValue(value));
        }
        /// <summary>
        /// Returns the description string dor the physical value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetValueDescFromPhysValue(double value)
        {
            string valueDesc = string.Empty;
            if(null == mDBDataTypeDecl)
            {
                return valueDesc;
            }
            ISignalEncodingAccess enc = mDBDataTypeDecl.SignalEncodingAccess;
            // An encoding access that is null or has no textual encodings gives an empty
            // description.
            if(null != enc && enc.HasTextualEncodings)
            {
                uint temp = 0;
                // Both conversions return 0 on success. If either fails, valueDesc may hold
                // partial output instead of being empty.
                if(0 == enc.ValueConversion.Phys2RawUInt32(value, ref temp) && 
                    0 == enc.ValueConversion.Raw2TextualValueUInt32(temp, ref valueDesc))
                {
                    return valueDesc;
                }
            }

            return valueDesc;
        }
        /// <summary>
        /// Returns the symbolic values as list.
        /// </summary>
        /// <returns></returns>
        public List<SymbolicValue> GetSymbolicValues()
        {
            List<SymbolicValue> values = new List<SymbolicValue>();
            if(null != mDBDataTypeDecl)
            {
                ISignalEncodingAccess enc = mDBDataTypeDecl.SignalEncodingAccess;
                if(null != enc && enc.HasTextualEncodings)
                {
                    double phys1 = 0;
                    double phys2 = 0;
                    foreach(ITextualEncoding te in enc.TextualEncodingAccess.TextualEncodings)
                    {
                        // These are reset per entry. Only entries whose two bounds both convert
                        // are listed, so the list can be shorter than the encoding set.
                        phys1 = 0;
                        phys2 = 0;
                        if (0 == enc.ValueConversion.Raw2PhysInt64(te.LowerBound, ref phys1) &&
                            0 == enc.ValueConversion.Raw2PhysInt64(te.UpperBound, ref phys2))
                        {
                            values.Add(new SymbolicValue(phys1, phys2, te.Text));
                        }
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Returns the string for the main view.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string GetTextValueForMainView(Value val)
        {
            if(Value.ValueFieldOptions.eOptionNone == val.Options)
            {
                //no value available
                return string.Empty;
            }
            switch(mOwner.DisplayMode.Mode)
            {
                case ValueDisplayModePresenter.DisplayMode.eSymbolic:
                    return GetValueSymbolic(val);
                case ValueDisplayModePresenter.DisplayMode.ePhysical:
                    return ValueHelper.GetValuePhysical(val);
                case ValueDisplayModePresenter.DisplayMode.eRawDec:
                    return ValueHelper.GetValueRawDec(val, IsIntegerValue);
                case ValueDisplayModePresenter.DisplayMode.eRawBin:
                    return ValueHelper.GetValueRawBin(val, IsIntegerValue);
                case ValueDisplayModePresenter.DisplayMode.eRawHex:
                    return ValueHelper.GetValueRawHex(val, IsIntegerValue);
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Returns the string for the marker.
        /// Delegates the call to the GetTextValueForMainView method.
        /// The markers use the same algorythm (contrary to the legacy).
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string GetTextValueForMarker(Value val)
        {
            return GetTextValueForMainView(val);
        }

        /// <summary>
        /// Converts the values to strings to be printed. Depending on the display mode of the object.
        /// In the modes 'Raw' and 'Symbolic' both values are printed ('123.45/234').
        /// In the mode 'Phys' only phys will be printed.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string CovertPhysRawToString(Value val)
        {
            if (Value.ValueFieldOptions.eOptionNone == val.Options)
            {
                //no value available
                return string.Empty;
            }

            string phys = string.Empty;
            string raw = string.Empty;
            // Symbolic mode uses table text in place of the physical number, and the raw part
            // follows only in the raw modes.
            if (ValueDisplayModePresenter.DisplayMode.eSymbolic == mOwner.DisplayMode.Mode)
            {
                phys = GetValueSymbolic(val);
            }
            else
            {
                phys = ValueHelper.GetValuePhysical(val);
            }

            // A raw suffix is appended only when a raw field exists or the value is an integer
            // type.
            if (0 != (val.Options & Value.ValueFieldOptions.eOptionRaw) || IsIntegerValue)
            {
                switch (mOwner.DisplayMode.Mode)
                {
                    case ValueDisplayModePresenter.DisplayMode.eRawDec:
                        raw = ValueHelper.GetValueRawDec(val, IsIntegerValue);
                        break;
                    case ValueDisplayModePresenter.DisplayMode.eRawBin:
                        raw = ValueHelper.GetValueRawBin(val, IsIntegerValue);
                        break;
                    case ValueDisplayModePresenter.DisplayMode.eRawHex:
                        raw = ValueHelper.GetValueRawHex(val, IsIntegerValue);
                        break;
                    default:
                        break;
                }

                if (!string.IsNullOrWhiteSpace(raw))
                {
                    phys = phys + "/" + raw;
                }
            }
            return phys;
        }
        /// <summary>
        /// Checks, if the specified values match the specified simple trigger condition.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool MatchesValue(Value v1, Value v2, SimpleTriggerCondition condition, ValueField value)
        {
            // The comparison uses the currently displayed representation, so the same limits can
            // match differently after the display mode changes.
            double val1 = v1.GetValueBasedOnDisplayMode(mOwner.DisplayMode);
            double val2 = v2.GetValueBasedOnDisplayMode(mOwner.DisplayMode);
            bool isfullfilled = false;

            switch (condition)
            {
                case SimpleTriggerCondition.CondEquals:
                    isfullfilled = value.LowerLimit == val1;
                    break;
                case SimpleTriggerCondition.CondNotEqual:
                    isfullfilled = value.LowerLimit != val1;
                    break;
                case SimpleTriggerCondition.CondSmallerOrEqual:
                    isfullfilled = val1 <= value.LowerLimit;
                    break;
                case SimpleTriggerCondition.CondGreaterOrEqual:
                    isfullfilled = val1 >= value.LowerLimit;
                    break;
                case SimpleTriggerCondition.CondSmaller:
                    isfullfilled = val1 < value.LowerLimit;
                    break;
                case SimpleTriggerCondition.CondGreater:
                    isfullfilled = val1 > value.LowerLimit;
                    break;
                case SimpleTriggerCondition.CondInRange:
                    isfullfilled = value.LowerLimit <= val1 && val1 <= value.UpperLimit;
                    break;
                case SimpleTriggerCondition.CondOutOfRange:
                    isfullfilled = val1 < value.LowerLimit || val1 > value.UpperLimit;
                    break;
                case SimpleTriggerCondition.CondValueChanged:
                    // This detects the step from LowerLimit to UpperLimit only, with v2 as the
                    // previous value.
                    isfullfilled = val2 == value.LowerLimit && val1 == value.UpperLimit;
                    break;
                case SimpleTriggerCondition.CondAnyValueChanged:
                    isfullfilled = val2 != val1;
                    break;
            }

            return isfullfilled;
        }
        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        public ServiceSignalValueDescription(IMonitoredSignal owner)
        {
            mOwner = owner;
        }
        #endregion

        #region methods
        /// <summary>
        /// Update value description based on new configured value object.
        /// </summary>
        /// <param name="confObj"></param>
        /// <param name="dbDataTypeDecl"></param>
        internal void Update(IConfiguredValueObject confObj, IDataTypeDeclaration dbDataTypeDecl)
        {
            mConfObj = confObj;
            mDBDataTypeDecl = dbDataTypeDecl;
            // confObj is dereferenced before anything else, so a null confObj throws here.
            mValueObj = confObj.GetValueObject();
            if(null != mValueObj)
            {
                // The range comes from the value object here, not from the database declaration as
                // it does for CAN signals.
                Min = mValueObj.RangeMin;
                Max = mValueObj.RangeMax;
                // Signed and unsigned 8- to 64-bit types count as integers.
                IsIntegerValue = mValueObj.ValueType == typeof(Int64) || mValueObj.ValueType == typeof(Int32)
                                    || mValueObj.ValueType == typeof(Int16) || mValueObj.ValueType == typeof(SByte)
                                    || mValueObj.ValueType == typeof(UInt64) || mValueObj.ValueType == typeof(UInt32)
                                    || mValueObj.ValueType == typeof(UInt16) || mValueObj.ValueType == typeof(Byte);
                mValTable = mValueObj.ValueTable;
            }
        }

        private string GetValueSymbolic(Value val)
        {
            string valStr = string.Empty;

            if (null == mValueObj)
            {
                return string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);
            }

            if(null == mValTable)
            {
                return string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);                
            }

            // A raw field takes priority and is looked up directly in the table, with truncation
            // to int.
            if ((val.Options & Value.ValueFieldOptions.eOptionRaw) != 0)
            {
                valStr = mValTable.GetDescription((int)val.Raw);
                if (null == valStr)
                {
                    valStr = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);
                }
            }
            else if ((val.Options & Value.ValueFieldOptions.eOptionPhys) != 0)
            {
                // When the declaration or its encoding access is missing, no textual encodings
                // exist, or the conversion fails, the result stays empty instead of falling back
                // to the number.
                ISignalEncodingAccess enc = null != mDBDataTypeDecl ? mDBDataTypeDecl.SignalEncodingAccess : null;
                if (null != enc && enc.HasTextualEncodings)
                {
                    uint temp = 0;
                    if (0 == enc.ValueConversion.Phys2RawUInt32(val.Phys, ref temp))
                    {
                        valStr = mValTable.GetDescription((int)temp);
                        if(null == valStr)
                        {
                            valStr = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);
                        }
                    }
                }
            }
            else
            {
                valStr = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);
            }

            return valStr;
        }
        #endregion
    }
}
