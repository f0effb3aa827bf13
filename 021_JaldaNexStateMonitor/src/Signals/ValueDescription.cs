using System;
using JaldaNex.ValueObjects;
using System.Globalization;

using ZenraRo.SystemVariables;
using ZenraRo.Database;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Data type for symbolic representation of states as defined in the definition dialog
    /// </summary>
    internal class ValueField
    {
        #region data elements

        private double mLowerLimit;
        private double mUpperLimit;

        #endregion

        #region Properties

        public double LowerLimit
        {
            set { mLowerLimit = value; }
            get { return mLowerLimit; }
        }

        public double UpperLimit
        {
            set { mUpperLimit = value; }
            get { return mUpperLimit; }
        }

        #endregion

        #region Methods

        #region Creator

        /// <summary>
        /// Default range is 0 to 1.
        /// </summary>
        internal ValueField()
        {
            mLowerLimit = 0;
            mUpperLimit = 1;
        }

        internal ValueField(double lower, double upper)
        {
            mLowerLimit = lower;
            mUpperLimit = upper;
        }

        #endregion

        #endregion

    } // class ValueField


    /// <summary>
    /// Data type for symbolic representation of states as defined in the definition dialog
    /// </summary>
    internal class SymbolicValue
    {
        #region data elements

        ValueField mValue;

        string mDescription;

        #endregion

        #region Properties

        internal double LowerLimit
        {
            get { return mValue.LowerLimit; }
        }

        internal double UpperLimit
        {
            get { return mValue.UpperLimit; }
        }

        /// <summary>
        /// True when the range collapses to one value, e.g. lower 3 and upper 3.
        /// </summary>
        internal bool Single
        {
            get { return LowerLimit == UpperLimit; }
        }

        internal string Text
        {
            get { return mDescription; }
        }

        #endregion

        #region Methods

        #region Creator

        internal SymbolicValue(double lower, double upper, string description)
        {
            mValue = new ValueField(lower, upper);
            mDescription = description;
        }

        /// <summary>
        /// Single-value form: lower and upper both equal v.
        /// </summary>
        internal SymbolicValue(double v, string description) :
            this(v, v, description)
        {
        }

        #endregion

        #endregion

    } // class SymbolicValue


    internal sealed class ValueHelper
    {
		private ValueHelper()
		{
		}

        /// <summary>
        /// converts a Value to a string in Physical mode.
        /// </summary>
        public static string GetValuePhysical(Value val)
        {
            string displayText = string.Empty;
            // Invariant culture keeps the decimal point as '.' whatever the user's locale.
            displayText = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);
            return displayText;
        }

        /// <summary>
        /// converts a val Value into its decimal string representation
        /// </summary>
        public static string GetValueRawDec(Value val, bool isInteger)
        {
            // Raw value wins when present; otherwise integers and non-integers both format the
            // physical value identically.
            if ((val.Options & Value.ValueFieldOptions.eOptionRaw) != 0)
            {
                return string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Raw);
            }

            if (isInteger)
            {
                return string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val.Phys);
            }

            return GetValuePhysical(val);
        }

        /// <summary>
        /// returns a string containing the Value in HexaDecimal format.
        /// no test for Imin/Imax is realized, the string is invalid otherwise
        /// </summary>
        public static string GetValueRawHex(Value val, bool isInteger)
        {
            // Hex is produced only for raw or integer values; other values fall back to physical
            // text.
            if (((val.Options & Value.ValueFieldOptions.eOptionRaw) != 0) || isInteger)
            {
                string displayText = string.Empty;

                try
                {
                    double val_d = ((val.Options & Value.ValueFieldOptions.eOptionRaw) != 0) ? val.Raw : val.Phys;
                    // The cast truncates toward zero, e.g. 26.7 gives "0x1A"; negatives print as
                    // 64-bit two's complement, e.g. -1 gives 0xFFFFFFFFFFFFFFFF.
                    displayText = "0x" + System.Convert.ToString((long)val_d, 16).ToUpperInvariant();
                }
                catch (ArgumentException)
                {
                }

                // Empty when the conversion throws ArgumentException.
                return displayText;
            }

            return GetValuePhysical(val);
        }

        /// <summary>
        /// returns a string containing the Value in binary format.
        /// no test for Imin/Imax is realized, the string is invalid otherwise
        /// </summary>
        public static string GetValueRawBin(Value val, bool isInteger)
        {
            if (((val.Options & Value.ValueFieldOptions.eOptionRaw) != 0) || isInteger)
            {
                string displayText = string.Empty;

                try
                {
                    double val_d = ((val.Options & Value.ValueFieldOptions.eOptionRaw) != 0) ? val.Raw : val.Phys;
                    // Same truncation as hex without a prefix, e.g. 5.9 gives "101"; negatives
                    // give 64 digits.
                    displayText = System.Convert.ToString((long)val_d, 2);
                }
                catch (ArgumentException)
                {
                }

                return displayText;
            }

            return GetValuePhysical(val);
        }

        /// <summary>
        /// converts the Value into its decimal string representation
        /// </summary>
        public static string GetIdRawDec(uint val)
        {
            return string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0}", val);
        }

        /// <summary>
        /// converts a the val Value into its hexadecimal string representation
        /// </summary>
        public static string GetIdRawHex(uint val)
        {           
            string displayText = string.Empty;
            
            try
            {
                // Widening uint to long keeps the result unsigned, e.g. 4294967295 gives
                // "0xFFFFFFFF".
                displayText = "0x" + System.Convert.ToString((long)val, 16).ToUpperInvariant();
            }
            catch (ArgumentException)
            {
            }
            
            return displayText;
        }

		
    }
} // namespace
