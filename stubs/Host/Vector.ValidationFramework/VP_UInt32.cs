// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): parses an unsigned 32-bit number.
using System.Globalization;

namespace Vector.ValidationFramework
{
    public class VP_UInt32 : IValueParser<uint>
    {
        public virtual bool ParseValue(string text, ref uint value)
        {
            uint result;
            if (text == null || !uint.TryParse(text.Trim(), NumberStyles.None, CultureInfo.CurrentCulture, out result))
            {
                return false;
            }
            value = result;
            return true;
        }

        public virtual string FormatErrorText
        {
            get { return "VP_UInt32_FormatError"; }
        }
    }
}
