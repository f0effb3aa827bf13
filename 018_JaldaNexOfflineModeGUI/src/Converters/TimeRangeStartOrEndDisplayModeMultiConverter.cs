/*
 * Chooses how a time range start or end field is displayed from the time range mode and its
 * enabled and visible flags, falling back to TimeDisplayMode.None for unexpected input.
 */
using System;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Models;
using Vector.Common.Forms;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class TimeRangeStartOrEndDisplayModeMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length == 3 && values[0] is TimeRangeMode && values[1] is bool && values[2] is bool)
            {
                var timeRangeMode = (TimeRangeMode)values[0];
                var isTimeRangeEnabled = (bool)values[1];
                var isTimeRangeVisible = (bool)values[2];

                // ReSharper disable once ConvertIfStatementToReturnStatement
                if (!isTimeRangeVisible || timeRangeMode == TimeRangeMode.EntireRange && !isTimeRangeEnabled)
                {
                    return TimeDisplayMode.None;
                }

                if (timeRangeMode == TimeRangeMode.EntireRange)
                {
                    return TimeDisplayMode.RelativeFullTime;
                }
                // Other modes map by their underlying number, so each TimeRangeMode must share its
                // value with the matching TimeDisplayMode member.
                return Enum.ToObject(typeof(TimeDisplayMode), timeRangeMode);
            }
            return TimeDisplayMode.None;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
