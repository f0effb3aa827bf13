using System;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Enables the start and end controls of the time range: a range other than the entire one is
    /// chosen (values[0], a <see cref="TimeRangeMode"/>) and a selection is allowed (values[1]).
    /// </summary>
    internal class TimeRangeControlsEnabledMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values != null && values.Length == 2 && values[0] is TimeRangeMode && (TimeRangeMode)values[0] != TimeRangeMode.EntireRange
                   && values[1] is bool && (bool)values[1];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
