/*
 * Decides whether the time range control is enabled from five bound values: three longs, the time
 * range mode and a bool.
 */
using System;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Models;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class IsTimeRangeControlEnabledMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // True only when the first three are longs, the mode is not EntireRange and the fifth
            // is true; checks run left to right and stop at the first one that fails.
            return values != null && values[0] is long && values[1] is long && values[2] is long &&
                values[3] is TimeRangeMode && (TimeRangeMode)values[3] != TimeRangeMode.EntireRange && values[4] is bool && (bool)values[4];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
