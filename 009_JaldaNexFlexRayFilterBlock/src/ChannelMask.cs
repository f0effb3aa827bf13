/*
 * Converts a FlexRay channel selection between an enum flag, its text form and an integer code: A
 * maps to "A" and 1, B maps to "B" and 2, and any other input is treated as AB, which gives "AB"
 * and 3. The Text setter and the int constructor both go through private parsers that set the
 * single stored flag. ToString and ToInt read that flag back.
 */
using System;


namespace JaldaNex.FlexRay.FilterBlock
{
    internal class ChannelMask
    {
        private ChannelMaskFlag mValue;
        #region public methods
        
        /// <summary>
        /// Get possible channel mask values. 
        /// </summary>
        /// <returns>string array of mask text representations</returns>
        public static string[] GetValues()
        {
            // A new array is built on each call, so callers may change it freely; the strings are
            // the ones ToString produces and InitFromString recognises.
            return new string[] { "A", "B", "AB" };
        }
        #endregion

        #region properties
        public ChannelMaskFlag Mask
        {
            get { return mValue; }
            set { mValue = value; }
        }

        public string Text
        {
            get { return this.ToString(); }
            set{ InitFromString(value);}
        }

        #endregion

        #region constructor
        public ChannelMask(ChannelMaskFlag mask)
        {
            Mask = mask;
        }

        public ChannelMask(int value)
        {
            InitFromInt(value);
        }
        #endregion

        #region helper functions
        private void InitFromString(string s)
        {

            if (String.CompareOrdinal("A", s) == 0)
            {
                Mask = ChannelMaskFlag.A;
            }
            else if (String.CompareOrdinal("B", s) == 0)
            {
                Mask = ChannelMaskFlag.B;
            }
            else
            {
                // Any string that is not exactly "A" or "B" under ordinal comparison falls through
                // to AB, including "a", "ba" and null.
                Mask = ChannelMaskFlag.AB;
            }
        }
        private void InitFromInt(int value)
        {
            switch (value)
            {
                case 1:
                    mValue = ChannelMaskFlag.A;
                    return;
                case 2:
                    mValue = ChannelMaskFlag.B;
                    return;
                // Example: 0, 3 and -1 all become AB, so an instance built from 5 returns 3 from
                // ToInt and "AB" from ToString.
                default:
                    mValue = ChannelMaskFlag.AB;
                    return;
            }
        }

        public override string ToString()
        {
            switch (mValue)
            {
                case ChannelMaskFlag.A:
                    return "A";
                case ChannelMaskFlag.B:
                    return "B";
                default:
                    return "AB";
            }
        }

        public int ToInt()
        {
            switch (mValue)
            {
                case ChannelMaskFlag.A:
                    return 1;
                case ChannelMaskFlag.B:
                    return 2;
                default:
                    return 3;
            }
            
        }
        #endregion
    }
}
