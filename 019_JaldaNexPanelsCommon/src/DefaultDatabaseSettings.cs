/*
 * Plain container for the default range, formatting, data type and display flags of a database
 * symbol. Each property just reads or writes its backing field with no checks, so a Minimum above
 * Maximum or a negative DecimalPlaces is stored as given.
 */
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public class DefaultDatabaseSettings
    {
        #region Fields
        private SymbolCategories mSymbolCategory;
        private double mMinimum;
        private double mMaximum;
        /// <summary>
        /// Step is the only field with a non-zero default, 1.0; Minimum and Maximum both start at
        /// 0, and the enums start at their zero value.
        /// </summary>
        private double mStep = 1.0;
        private int mDecimalPlaces;
        private bool mReadOnly;
        private bool mRawValueDisplay;
        private SymbolDataTypes mSymbolDataType;
        private AlarmValuesType mAlarmDisplay;
        /// <summary>
        /// Null until assigned; the property returns this same list, not a copy, so changes made
        /// through it are seen by every holder of this object.
        /// </summary>
        private IList<string> mUnitList;
        #endregion Fields

        public DefaultDatabaseSettings()
        { }

        #region Properties
        public SymbolCategories SymbolCategory
        {
            get { return mSymbolCategory; }
            set { mSymbolCategory = value; }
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

        public double Step
        {
            get { return mStep; }
            set { mStep = value; }
        }

        public int DecimalPlaces
        {
            get { return mDecimalPlaces; }
            set { mDecimalPlaces = value; }
        }


        public bool ReadOnly
        {
            get { return mReadOnly; }
            set { mReadOnly = value; }
        }

        public AlarmValuesType AlarmDisplay
        {
            get { return mAlarmDisplay; }
            set { mAlarmDisplay = value; }
        }

        public bool RawValueDisplay
        {
            get { return mRawValueDisplay; }
            set { mRawValueDisplay = value; }
        }

        public SymbolDataTypes SymbolDataType
        {
            get { return mSymbolDataType; }
            set { mSymbolDataType = value; }
        }

        public IList<string> UnitList
        {
            get { return mUnitList; }
            set { mUnitList = value; }
        }
        #endregion
    }
}
