/*
 * Exposes the key collection of a bound dictionary, one way only; any value that is not an
 * IDictionary, null included, throws InvalidOperationException instead of returning a fallback.
 */
using System;
using System.Collections;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class GetDictionaryKeysConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dict = value as IDictionary;
            if (dict != null)
            {
                return dict.Keys;
            }
            throw new InvalidOperationException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
