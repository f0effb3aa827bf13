using System;
using System.Globalization;
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// Holds a physical signal value as a double and converts it to the raw form using the
    /// conversion rules of the database signal.
    /// </summary>
    internal class VPhysicalValue : ISignalValueRepresentation
    {
        #region Internal methods

        public VPhysicalValue(IMappedSignal dbSignal) :
            base(dbSignal)
        {
            mValue = 0.0;
        }

        /// <summary>
        /// A string that fails to parse still overwrites the stored value, because TryParse sets
        /// the out value to 0. Any non-string value must be a boxed double, or the cast throws.
        /// </summary>
        public override void Set(object value)
        {
            double val = mValue;

            if (value is String)
            {
                GetValue((String)value, out val);
            }
            else
            {
                val = (double)value;
            }

            if (mValue != val)
            {
                mValue = val;
            }
        }

        /// <summary>
        /// Returns the stored value.
        /// </summary>
        /// <returns>The value of type double</returns>
        public override object Get()
        {
            return mValue;
        }

        public double GetDouble()
        {
            return mValue;
        }

        /// <summary>
        /// Converts the physical value to a raw value by using the conversion rules of the mapped signal
        /// </summary>
        /// <param name="rawVal">The raw value representation</param>
        public void ToRaw(VRawValue rawVal)
        {
            // Float and phys-range raw types get a double result. Int64 types get a long, and
            // signed and unsigned signals are converted the same way.
            if (rawVal.ValueType == RuntimeValueType.vFloat || rawVal.ValueType == RuntimeValueType.vPhysRange)
            {
                double factor = 0.0;

                mDatabaseSignal.Signal.ValueConversion.Phys2RawDouble(mValue, ref factor);

                rawVal.Set(factor);
            }
            else if (rawVal.ValueType == RuntimeValueType.vInteger)
            {
                if (rawVal.Signed)
                {
                    long val = 0;

                    mDatabaseSignal.Signal.ValueConversion.Phys2RawInt64(mValue, ref val);
                    rawVal.Set(val);
                }
                else
                {
                    long val = 0;

                    mDatabaseSignal.Signal.ValueConversion.Phys2RawInt64(mValue, ref val);
                    rawVal.Set(val);
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Tries to parse value to double with . as decimal separator
        /// </summary>
        /// <param name="sValue">string to parse</param>
        /// <param name="val">parsed double output</param>
        /// <returns>true if success</returns>
        private bool GetValue(string sValue, out double val)
        {
            // Parsing always uses en-US, so '.' is the decimal separator whatever the user's
            // culture. Thousands separators and exponents are rejected, so "1,5" and "1e3" fail.
            return double.TryParse(sValue.ToString(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out val);
        }

        /// <summary>
        /// TRUE, if the supplied value can be parsed to double.
        /// </summary>
        /// <param name="value">The string to validate.</param>
        /// <returns>true if parsing is successful</returns>
        public bool Validate(string value)
        {
            double val = 0;

            if (GetValue(value, out val))
            {
                return true;
            }
            else
                return false;
        }

        public override string ToString()
        {
            // The value is written in en-US, so the text matches what GetValue accepts back.
            return mValue.ToString(new CultureInfo("en-US"));
        }

        #endregion

        #region Attributes

        double mValue;
        #endregion
    }
}
