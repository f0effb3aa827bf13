/*
 * Converts doubles to and from strings with exactly two decimals, using the invariant culture.
 * Every value passing through ConvertFrom is rounded to two decimals by a round trip through
 * ConvertTo.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters
{
    internal class DoubleTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            if (sourceType == typeof(double))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A double input is formatted and then parsed again, so 3.14159 comes back as 3.14.
            if (value is double)
            {
                var valueAsString = ConvertTo(context, culture, value, typeof(string));
                return ConvertFrom(context, culture, valueAsString);
            }

            // Null, empty and whitespace input is left to the base converter.
            if (string.IsNullOrWhiteSpace(value as string))
                return base.ConvertFrom(context, culture, value);

            //--- always use '.' as a decimal separator
            var doubleValue = double.Parse(value.ToString().Replace(',','.'), CultureInfo.InvariantCulture);

            // Reformatting with "0.00" rounds the parsed value, so 1.256 becomes "1.26" and is
            // returned as 1.26.
            var newValueAsString = ConvertTo(context, culture, doubleValue, typeof(string)) as string;

            return double.Parse(newValueAsString, CultureInfo.InvariantCulture);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string) || (!(value is double)))
                return base.ConvertTo(context, culture, value, destinationType);

            // The fixed "0.00" pattern always gives two decimals with a dot, so 2 is shown as
            // "2.00".
            return ((double)value).ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
