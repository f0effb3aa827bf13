using System;
using System.Collections.Generic;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter, that converts a <see cref="T:System.Boolean" /> to a <see cref="T:System.String" />
    /// .
    /// </summary>
    /// <remarks>Used for filter command.</remarks>
    internal class ConditionalTextConverter : IValueConverter
    {
        /// <summary>
        /// Converts a given <see cref="T:System.Boolean" /> value into a
        /// <see cref="T:System.String" />.
        /// </summary>
        /// <param name="value">
        /// The value that should be converted. If <paramref name="value" /> is <c>true</c> value 0
        /// of <paramref name="parameter" /> will be returned; if <paramref name="value" /> is
        /// <c>false</c> value 1 of <paramref name="parameter" /> will be returned;
        /// </param>
        /// <param name="targetType">
        /// The target data type, must be <see cref="T:System.String" />.
        /// </param>
        /// <param name="parameter">
        /// Will be a list of two strings that the converter will return if the
        /// <paramref name="value" /> is <c>true</c> or <c>false</c>.
        /// </param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// If <paramref name="value" /> is <c>true</c>, returns value 0 of
        /// <paramref name="parameter" />, if <paramref name="value" /> is <c>false</c>, returns value
        /// 1 of <paramref name="parameter" />.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a List of string. Index 0 is the text for true and index 1 the
            // text for false.
            if (!(value is bool) || targetType != typeof(string) || !(parameter is List<string>) || ((List<string>)parameter).Count == 0)
            {
                return null;
            }

            // Only a non-empty list is checked above, so a parameter for both cases needs two
            // entries.
            return (bool)value ? ((List<string>)parameter)[0] : ((List<string>)parameter)[1];
        }

        /// <summary>
        /// Unused. All data binding is only one way (view-model to view).
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Not used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
