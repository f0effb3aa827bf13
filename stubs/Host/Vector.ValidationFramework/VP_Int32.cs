// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): parses an Int32, optionally
// within a range.
using System.Globalization;

namespace Vector.ValidationFramework
{
    public class VP_Int32 : IValueParser<int>
    {
        private readonly bool mCheckRange;
        private readonly int mMin;
        private readonly int mMax;

        public VP_Int32()
        {
        }

        public VP_Int32(int min, int max)
        {
            mCheckRange = true;
            mMin = min;
            mMax = max;
        }

        public bool ParseValue(string text, ref int value)
        {
            int result;
            if (text == null || !int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out result))
            {
                return false;
            }
            if (mCheckRange && (result < mMin || result > mMax))
            {
                return false;
            }
            value = result;
            return true;
        }

        public string FormatErrorText
        {
            get { return "VP_Int32_FormatError"; }
        }
    }
}
