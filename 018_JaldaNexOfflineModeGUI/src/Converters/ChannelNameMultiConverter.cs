using System;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter to display the channel name given a channel number and its name.
    /// </summary>
    internal class ChannelNameMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Combines the name and the number of a channel.
        /// </summary>
        /// <param name="values">List of string values. Has to contain at least two values.</param>
        /// <param name="targetType">The target data type.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A <see cref="T:System.String" /> containing the channel name.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The two values are joined with one space, number or name first according to the
            // binding's order.
            if (values.Length < 2)
            {
                if (!(values[0] is string) || !(values[1] is string))
                {
                    return null;
                }
            }

            // Null values are formatted as empty text. For example, "CAN" and "1" give "CAN 1".
            return $"{values[0]} {values[1]}";
        }

        /// <summary>
        /// Not used. One-way data-binding only.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetTypes">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Not used.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
