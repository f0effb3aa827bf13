using System.Globalization;

namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    /// <summary>
    /// Conversions of the texts typed into the property grids.
    /// </summary>
    internal static class StringExtensions
    {
        /// <summary>
        /// Reads a number (with '.' or ',' as decimal separator).
        /// </summary>
        /// <param name="value">Text to read.</param>
        /// <param name="result">Receives the number when the text is one; else left as it was.</param>
        /// <returns>True if the text is a number.</returns>
        internal static bool ConvertToDouble(this string value, ref double result)
        {
            double number;
            if (value != null && double.TryParse(value.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                result = number;
                return true;
            }
            return false;
        }
    }
}
