/*
 * Converts a data field flag between its enum value, a display text from TextResources and an
 * integer code (Ignore 0, Modified 1, Unmodified 2). An instance can be built from any of the
 * three forms, and Text and ToInt give back the other forms. Input that matches no known text or
 * code falls back to Ignore.
 */
using System;

namespace JaldaNex.CAN.FilterBlock
{
	#region DataFieldFlags

    class DataFieldFlag
    {
        /// <summary>
        /// This is the single backing store that ToString and ToInt read, and every constructor and
        /// setter writes it through Flag.
        /// </summary>
        private DataFieldFlagType mValue;

        public DataFieldFlag(DataFieldFlagType type)
        {
            Flag = type;
        }

        public DataFieldFlag(string type)
        {
            InitFromString(type);
        }

        public DataFieldFlag(int value)
        {
            InitFromInt(value);
        }

        public DataFieldFlagType Flag { get { return mValue; } set { mValue = value; } }
        public String Text { get { return ToString(); } set { InitFromString(value); } }

        /// <summary>
        /// The comparison is ordinal, so a difference in case or spacing counts as no match, and a
        /// null or unknown string ends at Ignore rather than failing.
        /// </summary>
        private void InitFromString(String s)
        {
            if (string.CompareOrdinal(TextResources.TEXT_PROP_NAME_DATA_FIELD_IGNORE, s) == 0)
            {
                Flag = DataFieldFlagType.Ignore;
                return;
            }

            if (string.CompareOrdinal(TextResources.TEXT_PROP_NAME_DATA_FIELD_MODIFIED, s) == 0)
            {
                Flag = DataFieldFlagType.Modified;
                return;
            }

            if (string.CompareOrdinal(TextResources.TEXT_PROP_NAME_DATA_FIELD_UNMODIFIED, s) == 0)
            {
                Flag = DataFieldFlagType.Unmodified;
                return;
            }

            Flag = DataFieldFlagType.Ignore;
        }

        /// <summary>
        /// For example, 1 gives Modified, while 7 or -1 take the default branch and give Ignore,
        /// the same result as 0.
        /// </summary>
        private void InitFromInt(int value)
        {
            switch(value)
            {
                case 2:
                    Flag = DataFieldFlagType.Unmodified;
                    break;
                case 1:
                    Flag = DataFieldFlagType.Modified;
                    break;
                case 0:
                    Flag = DataFieldFlagType.Ignore;
                    break;
                default:
                    Flag = DataFieldFlagType.Ignore;
                    break;
            }
        }

	    public override string ToString()
        {
            switch (mValue)
            {
                case DataFieldFlagType.Ignore:
                    return TextResources.TEXT_PROP_NAME_DATA_FIELD_IGNORE;
                case DataFieldFlagType.Modified:
                    return TextResources.TEXT_PROP_NAME_DATA_FIELD_MODIFIED;
                case DataFieldFlagType.Unmodified:
                    return TextResources.TEXT_PROP_NAME_DATA_FIELD_UNMODIFIED;
            }

            // This line is reached only for an enum value outside the three named ones, and such a
            // value reads as the Ignore text.
            return TextResources.TEXT_PROP_NAME_DATA_FIELD_IGNORE;
        }

        public int ToInt()
        {
            switch (mValue)
            {
                case DataFieldFlagType.Ignore: return 0;
                case DataFieldFlagType.Modified: return 1;
                case DataFieldFlagType.Unmodified: return 2;
            }
            return 0;
        }

        /// <summary>
        /// The entries follow the integer code order, so each entry's index equals ToInt of the
        /// flag it names, and each entry parses back through the Text setter.
        /// </summary>
        public static String[] GetValues()
        {
            return new String[]{TextResources.TEXT_PROP_NAME_DATA_FIELD_IGNORE,
                                TextResources.TEXT_PROP_NAME_DATA_FIELD_MODIFIED,
                                TextResources.TEXT_PROP_NAME_DATA_FIELD_UNMODIFIED};
        }
    }
    #endregion
}
