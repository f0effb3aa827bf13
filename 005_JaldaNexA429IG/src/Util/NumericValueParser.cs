/*
 * Parses decimal or exponent notation with the invariant culture, so "1.5e3" gives 1500 and "1,5"
 * fails regardless of regional settings.
 */
using System;
using System.Globalization;
using JaldaNex.A429.IG.Properties;

namespace JaldaNex.A429.IG.Util
{
    static class NumericValueParser
    {
        internal static bool ParseDouble(String valueAsString, out double valueAsDouble)
        {
            return double.TryParse(valueAsString, NumberStyles.Float, CultureInfo.InvariantCulture, out valueAsDouble);
        }
    }
}
