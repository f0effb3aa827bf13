using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Vector.Common
{
    /// <summary>
    /// Checks, parses and writes the text of numerical inputs: numbers separated by ',' or ';', in decimal or
    /// hexadecimal, and, where intervals are supported, ranges "from-to".
    /// </summary>
    public static class NumericalInputUtils
    {
        private const string cDecimalNumber = @"-?\d*(\.\d*)?";
        private const string cHexNumber = @"(0[xX])?[0-9A-Fa-f]*";

        /// <summary>
        /// True when the text is (the beginning of) a valid input in the mode; used while the user types.
        /// </summary>
        public static bool InputValidation(NumericalMode mode, bool isIntervalSupported, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            string number = mode == NumericalMode.Hexadecimal ? cHexNumber : cDecimalNumber;
            string item = isIntervalSupported ? string.Format(@"{0}(\s*-\s*{0})?", number) : number;
            return Regex.IsMatch(text, string.Format(@"^\s*{0}(\s*[,;]\s*{0})*\s*$", item));
        }

        /// <summary>
        /// Parses the text into values (an interval gives its two ends) and returns the text written in the mode's
        /// normal form; returns the text unchanged and leaves the values empty when it is not valid.
        /// </summary>
        public static string ParseText(NumericalMode mode, bool isIntervalSupported, string text, List<double> values)
        {
            values.Clear();
            if (string.IsNullOrEmpty(text) || !InputValidation(mode, isIntervalSupported, text))
            {
                return text;
            }
            var items = new List<string>();
            foreach (string rawItem in text.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string item = rawItem.Trim();
                if (item.Length == 0)
                {
                    continue;
                }
                int separator = isIntervalSupported ? item.IndexOf('-', 1) : -1;
                string[] ends = separator > 0 ? new[] { item.Substring(0, separator), item.Substring(separator + 1) } : new[] { item };
                var written = new List<string>();
                foreach (string end in ends)
                {
                    if (!TryParse(mode, end.Trim(), out double value))
                    {
                        values.Clear();
                        return text;
                    }
                    values.Add(value);
                    written.Add(Format(mode, value));
                }
                items.Add(string.Join("-", written));
            }
            return string.Join(", ", items);
        }

        /// <summary>
        /// Writes the values in the mode, separated by ", ".
        /// </summary>
        public static string GenerateOutputString(NumericalMode mode, List<double> values)
        {
            return values == null ? string.Empty : string.Join(", ", values.Select(v => Format(mode, v)));
        }

        private static bool TryParse(NumericalMode mode, string text, out double value)
        {
            if (mode == NumericalMode.Hexadecimal)
            {
                if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    text = text.Substring(2);
                }
                bool ok = long.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out long hex);
                value = hex;
                return ok;
            }
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static string Format(NumericalMode mode, double value)
        {
            return mode == NumericalMode.Hexadecimal
                ? ((long)value).ToString("X", CultureInfo.InvariantCulture)
                : value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
