using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// <see cref="T:Vector.WinFormsMvvm.IMultiValueConverter" /> that concatenates all values to a
    /// string.
    /// </summary>
    /// <remarks>
    /// This is needed in order to retrieve a channel name from <see cref="InfoChannel" /> objects.
    /// But format the individual components different than in other places.
    /// </remarks>
    internal class AggregateMultipleStringsMultiConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Implementation

        /// <summary>
        /// Concatenates all values as strings.
        /// </summary>
        /// <param name="values">A list of values to be concatenated.</param>
        /// <param name="targetType">The target data type.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A <see cref="T:System.String" /> containing all values of the parameter
        /// <paramref name="values" />. In-between the individual values there is a whitespace. If the
        /// element of <paramref name="values" /> is <c>null</c> it is simply skipped.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or no values give an empty string rather than null, so bound text shows blank.
            if (values == null || values.Length == 0)
            {
                return string.Empty;
            }

            // A null element becomes an empty string but still gets its separating space. For
            // example, "CAN", null, "1" gives "CAN  1".
            string[] valuesAsStrings = values.Select(value => value == null ? string.Empty : value.ToString())
                .ToArray();

            // The first value is the seed so that the loop can prefix a space to every later value
            // without leaving a trailing one.
            var stringBuilder = new StringBuilder(valuesAsStrings.FirstOrDefault());

            for (int index = 1; index < valuesAsStrings.Length; index++)
            {
                string valueAsString = valuesAsStrings[index];
                stringBuilder.Append($" {valueAsString}");
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Converts a string into an array of object. Is not used. View-model to view only.
        /// </summary>
        /// <param name="value">The value to split.</param>
        /// <param name="targetTypes">The target types after the conversion.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A list of strings.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Splits on single spaces, so empty segments from doubled spaces come back as empty
            // strings.
            if (value is string stringToSplit)
            {
                return stringToSplit.Split(' ').Cast<object>().ToArray();
            }

            return null;
        }

        #endregion
    }
}
