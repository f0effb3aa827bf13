// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): parses a double within a range;
// each bound can be checked or not, and included or not.
namespace Vector.ValidationFramework
{
    public class VP_DoubleWithRangeCheck : VP_Double
    {
        private readonly double mMin;
        private readonly double mMax;
        private readonly bool mCheckMin;
        private readonly bool mCheckMax;
        private readonly bool mMinIncluded;
        private readonly bool mMaxIncluded;

        public VP_DoubleWithRangeCheck(double min, double max, bool checkMin, bool checkMax, bool minIncluded, bool maxIncluded)
        {
            mMin = min;
            mMax = max;
            mCheckMin = checkMin;
            mCheckMax = checkMax;
            mMinIncluded = minIncluded;
            mMaxIncluded = maxIncluded;
        }

        public override bool ParseValue(string text, ref double value)
        {
            double result = 0;
            if (!base.ParseValue(text, ref result))
            {
                return false;
            }
            if (mCheckMin && (mMinIncluded ? result < mMin : result <= mMin))
            {
                return false;
            }
            if (mCheckMax && (mMaxIncluded ? result > mMax : result >= mMax))
            {
                return false;
            }
            value = result;
            return true;
        }

        public override string FormatErrorText
        {
            get { return "VP_Double_FormatErrorWithRange_SmallerEqualGreaterEqual"; }
        }
    }
}
