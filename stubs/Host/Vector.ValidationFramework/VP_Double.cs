// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): parses a double.
using System.Globalization;

namespace Vector.ValidationFramework
{
    public class VP_Double : IValueParser<double>
    {
        public virtual bool ParseValue(string text, ref double value)
        {
            double result;
            if (text == null || !double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out result))
            {
                return false;
            }
            value = result;
            return true;
        }

        public virtual string FormatErrorText
        {
            get { return "VP_Double_FormatError"; }
        }
    }
}
