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
    /// Describes and handles values of a CAN signal.
    /// </summary>
    internal class SignalValueDescription : IValueDescription
    {
        #region fields
        private IMonitoredSignal mOwner;

        /// <summary>
        /// mConfObj and mDBSignal may be null independently. Each one is checked before use.
        /// </summary>
        private IConfiguredValueObject mConfObj;
        private ISignal mDBSignal;
        private bool mHasInitValue;
        private double mInitValue;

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
        /// Last translated value. Is directly used in the measurement pane instead
        /// of translating it by each request.
        /// </summary>
        public Value LastValue { get; set; }
        /// <summary>
        /// returns true if there is an initial value
        /// </summary>
        public bool HasInitValue
        {
            get { return mHasInitValue; }
        }
        public bool GetInitialValue(out double initValue, out string initValueText)
        {
            initValue = mInitValue;
            initValueText = string.Empty;
            if(mHasInitValue)
            {
                initValueText = GetTextValueForMainView(new Value(initValue, initValue));
                return true;
            }
            return false;
        }
        /// <summary>
        /// True if the value is binary.
        /// </summary>
        public bool IsBinary
        {
            get
            {
                // DescriptionOptions is never assigned in this class, so IsBinary stays false
                // unless its default has both flags set.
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
            // With no database signal there is no encoding, so the description is empty.
            if(null == mDBSignal)
            {
                return valueDesc;
            }
           
            if(mDBSignal.HasTextualEncodings)
            {
                uint temp = 0;
                // Both conversion calls report success with 0. If either one fails, valueDesc
                // keeps whatever the failed call left in it, so it may not be empty.
                if(0 == mDBSignal.ValueConversion.Phys2RawUInt32(value, ref temp) &&
                    0 == mDBSignal.ValueConversion.Raw2TextualValueUInt32(temp, ref valueDesc))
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
            // Each encoding's raw bounds are converted to physical values; an entry whose
            // conversion fails is skipped, not added with zero bounds.
            if(null != mDBSignal && mDBSignal.HasTextualEncodings)
            {
                double phys1 = 0;
                double phys2 = 0;
                foreach (ITextualEncoding te in mDBSignal.TextualEncodingAccess.TextualEncodings)
                {
                    // These are reset each pass so a failed conversion cannot leave a value from
                    // the previous entry.
                    phys1 = 0;
                    phys2 = 0;
                    if (0 == mDBSignal.ValueConversion.Raw2PhysInt64(te.LowerBound, ref phys1) &&
                        0 == mDBSignal.ValueConversion.Raw2PhysInt64(te.UpperBound, ref phys2))
                    {
                        values.Add(new SymbolicValue(phys1, phys2, te.Text));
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
            // A missing value gives an empty string here, where the variable description returns
            // "--".
            if (Value.ValueFieldOptions.eOptionNone == val.Options)
            {
                //no value available
                return string.Empty;
            }

            string phys = string.Empty;
            string raw = string.Empty;
            if (ValueDisplayModePresenter.DisplayMode.eSymbolic == mOwner.DisplayMode.Mode)
            {
                phys = GetValueSymbolic(val);
            }
            else
            {
                phys = ValueHelper.GetValuePhysical(val);
            }

            // Raw text is appended only in the raw modes, and only when a raw field exists or the
            // value is an integer; the result reads like "12.5/7B".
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
                    isfullfilled = val2 == value.LowerLimit && val1 == value.UpperLimit;
                    break;
                case SimpleTriggerCondition.CondAnyValueChanged:
                    isfullfilled = val2 != val1;
                    break;
            }

            return isfullfilled;
        }
        #endregion

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        public SignalValueDescription(IMonitoredSignal owner)
        {
            mOwner = owner;
        }
        #endregion

        #region methods
        /// <summary>
        /// Update value description based on new configured value object.
        /// </summary>
        /// <param name="confObj"></param>
        /// <param name="signal"></param>
        internal void Update(IConfiguredValueObject confObj, ISignal signal)
        {
            // The fields are assigned before the null check; a null confObj leaves no value object.
            mConfObj = confObj;
            mDBSignal = signal;
            mValueObj = null != confObj ? confObj.GetValueObject() : null;
            if(null == mConfObj)
            {
                return;
            }
            if (null != mDBSignal)
            {
                // A one-bit signal is forced to the range 0 to 1 whatever the database limits say,
                // which lets IsBinary hold when the flags are set.
                if(1 == mDBSignal.Bitcount)
                {
                    Min = 0;
                    Max = 1;
                }
                else
                {
                    Min = mDBSignal.Min;
                    Max = mDBSignal.Max;
                }
            }
            if(null != mValueObj)
            {
                // When the value object is null the integer flag, initial value and table from the
                // previous update stay in place.
                IsIntegerValue = mValueObj.ValueType == typeof(int);
                mHasInitValue = mValueObj.GetInitialValue(ref mInitValue);
                mValTable = mValueObj.ValueTable;
            }
        }

        private string GetValueSymbolic(Value val)
        {
            string valStr = string.Empty;

            // Without a value object or a table, the physical value is shown as an
            // invariant-culture number.
            if (null == mValueObj)
            {
                return string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);
            }

            if(null == mValTable)
            {
                return string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);                
            }

            // A raw field is looked up in the table directly. The cast to int truncates a
            // fractional or oversized raw value.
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
                // Without a database signal the physical value is shown. When the physical value
                // cannot be converted to raw, the result stays empty.
                if(null != mDBSignal && mDBSignal.HasTextualEncodings)
                {
                    uint temp = 0;
                    if (0 == mDBSignal.ValueConversion.Phys2RawUInt32(val.Phys, ref temp))
                    {
                        valStr = mValTable.GetDescription((int)temp);
                        if(null == valStr)
                        {
                            valStr = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);   
                        }
                    }
                }
                else
                {
                    valStr = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);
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
