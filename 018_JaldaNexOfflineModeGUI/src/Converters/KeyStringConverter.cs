/*
 * Formats a key label for display by appending a colon, and strips it again when converting back;
 * non-string values become an empty string in both directions.
 */
using System;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter to add a colon at the end of a given string.
    /// </summary>
    internal class KeyStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringValue = value as string;

            if (stringValue == null)
            {
                return string.Empty;
            }

            // Trims before testing and appending, so " Name " becomes "Name:"; a value already
            // ending in a colon is returned as it is, untrimmed.
            return stringValue.Trim().EndsWith(":") ? stringValue : $"{stringValue.Trim()}:";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringValue = value as string;

            if (stringValue == null)
            {
                return string.Empty;
            }

            // Drops the last character when the trimmed value ends in a colon, so "Name:" becomes
            // "Name".
            return stringValue.Trim().EndsWith(":") ? stringValue.Substring(0, stringValue.Length - 1) : stringValue;
        }
    }
}
