/*
 * Binding converter that yields true only when the bound value is a non-empty sequence of objects;
 * conversion back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter that determines whether a given collection has elements.
    /// </summary>
    internal class CollectionHasElementsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Covariance lets this match sequences of reference types only, so null, a
            // non-sequence or a List<int> yields false.
            return value is IEnumerable<object> collection && collection.Any();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
