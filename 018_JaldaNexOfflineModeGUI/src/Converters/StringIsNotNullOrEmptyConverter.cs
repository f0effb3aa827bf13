/*
 * Yields true for a bound string that is neither null nor empty; conversion back is not supported.
 */
using System;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter that determines whether a given <see cref="T:System.String" /> has a value.
    /// </summary>
    internal class StringIsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes null here and so converts to false, while a
            // whitespace-only string still counts as having a value.
            var stringValue = value as string;

            return !string.IsNullOrEmpty(stringValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
