using System.Collections.Generic;

using JaldaNex.ValueObjects;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Trigger;
using System.Globalization;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Describes and handles values of a variable.
    /// </summary>
    internal class VariableValueDescription: IValueDescription
    {
        #region fields
        /// <summary>
        /// The owner supplies the display mode that every formatting and trigger method reads, so a
        /// null owner fails on the first such call.
        /// </summary>
        private IMonitoredSignal mOwner;

        private IValueObject mValueObj;
        private IValueTable mValTable;
        /// <summary>
        /// Reset only when Update gets a non-null value object; a later Update with null keeps the
        /// old flag and value.
        /// </summary>
        private bool mHasInitValue;
        private double mInitValue;
        #endregion

        #region interface IValueDescription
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
            get { return mHasInitValue; }
        }
        public bool GetInitialValue(out double initValue, out string initValueText)
        {
            initValue = mInitValue;
            initValueText = string.Empty;
            // When there is no initial value the stored value is still written to initValue, so
            // callers must check the return value before using it.
            if(mHasInitValue)
            {
                // The initial value is passed as both fields of the Value, so it formats the same
                // way in every display mode.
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
                // This is true only when both limits are flagged and they differ by exactly one,
                // for example Min 0 and Max 1. DescriptionOptions is never set in this class, so
                // the result depends on its default.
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
            string text = string.Empty;

            if(null != mValueObj)
            {
                if(null != mValTable)
                {
                    // The cast to int truncates toward zero, so 2.9 and -0.9 look up entries 2 and
                    // 0.
                    text = mValTable.GetDescription((int)value);
                }

                // A table miss can return null. This turns it into an empty string so the
                // SymbolicValue never carries null text.
                if(null == text)
                {
                    text = string.Empty;
                }
            }
            else
            {
                // Without a value object the number itself becomes the text, formatted with the
                // invariant culture so the decimal separator does not depend on the locale.
                text = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", value);
            }

            return new SymbolicValue(value, text);
        }
        /// <summary>
        /// Returns the symbolic values as list.
        /// </summary>
        /// <returns></returns>
        public List<SymbolicValue> GetSymbolicValues()
        {
            List<SymbolicValue> values = new List<SymbolicValue>();
            // The list is empty when either the value object or its table is missing.
            if(null != mValueObj && null != mValTable)
            {
                foreach(IValueTableEntry te in mValTable.GetEntries())
                {
                    values.Add(new SymbolicValue(te.MinValue, te.MaxValue, te.Description));
                }
            }
            return values;
        }

        /// <summary>
        /// Returns the string for the main view.
        /// Delegates the call to the current value presenter object.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string GetTextValueForMainView(Value val)
        {
            // When no field is set the result is empty text in every display mode.
            if (Value.ValueFieldOptions.eOptionNone == val.Options)
            {
                //no value available
                return string.Empty;
            }
            // The raw modes pass IsIntegerValue so the helper can choose integer or floating
            // formatting.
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
            // Unlike the signal descriptions, this returns "--" rather than an empty string for a
            // missing value.
            if (Value.ValueFieldOptions.eOptionNone == val.Options)
            {
                //no value available --> not updated with simulation variable as 'Reread After Stop' is not supported
                return "--";
            }

            string phys = string.Empty;
            string raw = string.Empty;
            // In symbolic mode the first part is the table text; in every other mode it is the
            // physical number.
            if (ValueDisplayModePresenter.DisplayMode.eSymbolic == mOwner.DisplayMode.Mode)
            {
                phys = GetValueSymbolic(val);
            }
            else
            {
                phys = ValueHelper.GetValuePhysical(val);
            }

            // The raw suffix is added only when a raw field exists or the type is an integer. Even
            // then, only the three raw modes produce one; for example, symbolic text "On" with raw
            // hex "1" gives "On/1".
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

                // An empty or whitespace raw string adds no separator, so the output never ends
                // with a bare "/".
                if (!string.IsNullOrWhiteSpace(raw))
                {
                    phys = phys + "/" + raw;
                }
            }

            return phys;
        }
        /// <summary>
        /// Checks, if the specified values match the specified simple trigger condition.
        /// Uses the current displaymode for comparing.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool MatchesValue(Value v1, Value v2, SimpleTriggerCondition condition, ValueField value)
        {
            // Both values are taken in the current display mode, so a trigger limit is compared in
            // the units the user sees. v1 is the current value and v2 is the one before it.
            double val1 = v1.GetValueBasedOnDisplayMode(mOwner.DisplayMode);
            double val2 = v2.GetValueBasedOnDisplayMode(mOwner.DisplayMode);
            bool isfullfilled = false;

            switch (condition)
            {
                case SimpleTriggerCondition.CondEquals:
                    // These are exact floating-point comparisons; a physical value that differs
                    // only by rounding does not match.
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
                    // Both limits are inclusive. For example, with limits 5 and 10 both 5 and 10
                    // are in range, and OutOfRange is its exact complement.
                    isfullfilled = value.LowerLimit <= val1 && val1 <= value.UpperLimit;
                    break;
                case SimpleTriggerCondition.CondOutOfRange:
                    isfullfilled = val1 < value.LowerLimit || val1 > value.UpperLimit;
                    break;
                case SimpleTriggerCondition.CondValueChanged:
                    // This matches a transition from LowerLimit to UpperLimit; for example, limits
                    // 0 and 1 match only the step from 0 to 1, not from 1 to 0.
                    isfullfilled = val2 == value.LowerLimit && val1 == value.UpperLimit;
                    break;
                case SimpleTriggerCondition.CondAnyValueChanged:
                    isfullfilled = val2 != val1;
                    break;
            }

            // A condition that is not listed here leaves the result false.
            return isfullfilled;
        }
        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        public VariableValueDescription(IMonitoredSignal owner)
        {
            mOwner = owner;
        }
        #endregion

        #region methods
        /// <summary>
        /// Update value description based on new variable object.
        /// </summary>
        /// <param name="valueObj"></param>
        internal void Update(IValueObject valueObj)
        {
            mValueObj = valueObj;
            // When the object is null, the range, type flag and table from the previous object
            // stay in place.
            if (null != mValueObj)
            {
                Min = mValueObj.RangeMin;
                Max = mValueObj.RangeMax;
                // Only int counts as an integer type here, so any other integral type is formatted
                // as floating point.
                IsIntegerValue = mValueObj.ValueType == typeof(int);
                // GetInitialValue writes through ref into the field; its return value alone
                // decides HasInitValue.
                mHasInitValue = mValueObj.GetInitialValue(ref mInitValue);
                mValTable = mValueObj.ValueTable;
            }
        }
        /// <summary>
        /// Gets the symbolic Value if available, or an empty string.
        /// </summary>
        /// <param name="val"></param>
        /// <returns>Symbolic value in string representation</returns>
        private string GetValueSymbolic(Value val)
        {
            string valStr = string.Empty;

            if (null != mValueObj)
            {
                //get correct value
                int iVal = (int)((val.Options & Value.ValueFieldOptions.eOptionRaw) != 0 ?
                               val.Raw : val.Phys);

                if (null != mValTable)
                {
                    valStr = mValTable.GetDescription(iVal);
                }

                // A missing or blank table entry falls back to the physical value, formatted with
                // the current culture, unlike the invariant formatting used in GetSymbolicValue.
                if (string.IsNullOrWhiteSpace(valStr))
                {
                    double temp = val.Phys;
                    valStr = temp.ToString();
                }
            }
            else
            {
                valStr = val.Phys.ToString();
            }

            return valStr;
        }
        #endregion
    }
}
