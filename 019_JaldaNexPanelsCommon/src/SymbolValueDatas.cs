/*
 * Describes one value set of a symbol (physical, raw or implementation): its data type, value
 * range, alarm limits, array length limits, bit and byte sizes, significant range, signedness, and
 * a table mapping integer codes to text. Each instance creates its own SymbolCurrentValue on
 * construction, passing itself and the symbol, so the current value is never null and points back
 * here. All properties only store values; no check keeps Minimum below Maximum or the alarm limits
 * inside the range.
 */
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public class SymbolValueDatas
    {
        private SymbolDataTypes mSymbolDataType;
        private double mMinimum;
        private double mMaximum;
        private double mLowerAlarmLimit;
        private double mUpperAlarmLimit;
        /// <summary>
        /// Length limits are uint, so a negative limit cannot be stored.
        /// </summary>
        private uint mMinArrayLength;
        private uint mMaxArrayLength;
        private int mBitCount;
        private int mByteCount;
        private double mSignificantMinimum;
        private double mSignificantMaximum;
        private bool mIsUnsigned;
        /// <summary>
        /// Starts true, unlike the other flags here, which default to false.
        /// </summary>
        private bool mApplicable = true;

        private SymbolCurrentValue mCurrentValue;
        private Symbol mSymbol;

        /// <summary>
        /// The property below has no setter, so callers fill this same dictionary through the
        /// getter; keys are unique, so each code maps to exactly one text.
        /// </summary>
        private System.Collections.Generic.Dictionary<long, string> mValueTable = new System.Collections.Generic.Dictionary<long, string>();

        public SymbolValueDatas(Symbol symbol)
        {
            mSymbol = symbol;
            mCurrentValue = new SymbolCurrentValue(this, symbol);
            // Stays Unknown until a caller sets the real type; IsUnsigned is set to false
            // explicitly, matching its default.
            mSymbolDataType = SymbolDataTypes.Unknown;
            mIsUnsigned = false;
        }

        public Symbol Symbol
        {
            get { return mSymbol; }
        }

        public SymbolCurrentValue SymbolCurrentValue
        {
            get{ return mCurrentValue; }
        }

        public SymbolDataTypes SymbolDataType
        {
            get { return mSymbolDataType; }
            set { mSymbolDataType = value; }
        }

        public double Minimum
        {
            get { return mMinimum; }
            set { mMinimum = value; }
        }

        public double Maximum
        {
            get { return mMaximum; }
            set { mMaximum = value; }
        }

        public double LowerAlarmLimit
        {
            get { return mLowerAlarmLimit; }
            set { mLowerAlarmLimit = value; }
        }

        public double UpperAlarmLimit
        {
            get { return mUpperAlarmLimit; }
            set { mUpperAlarmLimit = value; }
        }

        public uint MinArrayLength
        {
            get { return mMinArrayLength; }
            set { mMinArrayLength = value; }
        }

        public uint MaxArrayLength
        {
            get { return mMaxArrayLength; }
            set { mMaxArrayLength = value; }
        }

        public int BitCount
        {
            get { return mBitCount; }
            set { mBitCount = value; }
        }

        public int ByteCount
        {
            get { return mByteCount; }
            set { mByteCount = value; }
        }

        public double SignificantMinimum
        {
            get { return mSignificantMinimum; }
            set { mSignificantMinimum = value; }
        }

        public double SignificantMaximum
        {
            get { return mSignificantMaximum; }
            set { mSignificantMaximum = value; }
        }

        public bool IsUnsigned
        {
            get { return mIsUnsigned; }
            set { mIsUnsigned = value; }
        }

        public System.Collections.Generic.Dictionary<long, string> ValueTable
        {
            get { return mValueTable; }
        }

        public bool Applicable
        {
            get { return mApplicable; }
            set { mApplicable = value; }
        }
    }
}
