/*
 * Public-field record of one signal's legend row as handed over for display. Several values come
 * paired with a ...Defined flag that says whether the number is meaningful. The doubles default to
 * 0.0 and cannot express absence on their own.
 */
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class LegendSignalInfoDataNet
    {
        public bool mIsActive = false;
        public bool mIsValid = false;
        public bool mIsXSignal = false;
        public int mSignalColor = 0;
        public string mName = null;
        public string mUnit = null;
        public string mDetailedName = null;
        public string mDetailedNameDiv = null;
        public string mTooltip = null;
        public double mY = 0.0;
        public string mYSymbolic = null;
        /// <summary>
        /// Read mY only when this is true; a value of 0.0 alone does not mean there is no value.
        /// </summary>
        public bool mYDefined = false;
        public bool mYSymbolicDefined = false;
        public double mDY = 0.0;
        public bool mDYDefined = false;
        public int mRawValue = 0;
        public int mBitCount = 0;
        public bool mHasValidRawValue = false;
        public double mYSelMinusY = 0.0;
        public bool mYSelMinusYDefined = false;
        public double mMinValue = 0.0;
        public double mMaxValue = 0.0;
        public bool mMinMaxValueDefined = false;
        public bool mMinMaxIsGlobal = false;
        public string mFullName = null;
        /// <summary>
        /// Stored as a long here, while the presenter's XOffset is a double.
        /// </summary>
        public long mXOffset = 0;

        public int mAxisId = 0;

        public bool mHasJ1939State = false;
        public bool mJ1939Enabled = false;

        public bool mHasRawPhysDistinction = false;
        public bool mRawDisplay = false;

        public int mLineType = 0;
        public int mSampleType = 0;

        public bool mDataIsCompressed = false;

        public string mYAxisCaption = null;
        /// <summary>
        /// mMinY and mMaxY have no initializer and start at 0.0, like the other doubles.
        /// </summary>
        public double mMinY;
        public double mMaxY;
    }
}
