/*
 * Formats the measurement start for display, using the same inputs as the end converter minus the
 * end ticks. In relative modes the start is the origin, so it shows zero; in wall-clock mode and
 * as fallback it shows the start timestamp. An empty string results when the input does not match,
 * the UI lacks room, or entire-range mode is disabled. The value is for display only, so
 * ConvertBack throws.
 */
using System;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.ViewModels;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class MeasurementStartTimeMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Five values are expected in this order, and the ticks at index 0 become the start
            // DateTime.
            if (values != null && values.Length == 5 && values[0] is long && values[1] is TimeRangeMode && values[2] is bool && values[3] is bool && values[4] is OfflineSourceMergeMode)
            {
                var startTime = new DateTime((long)values[0]);
                var timeRangeMode = (TimeRangeMode)values[1];
                var isMeasurementStartEnabled = (bool)values[2];
                var areDateTimeDisplayProbablyEnoughSpaceAvailableInUI = (bool)values[3];
                var mergeMode = (OfflineSourceMergeMode)values[4];

                if (!areDateTimeDisplayProbablyEnoughSpaceAvailableInUI)
                {
                    return string.Empty;
                }

                switch (timeRangeMode)
                {
                    case TimeRangeMode.EntireRange:
                        if (isMeasurementStartEnabled)
                        {
                            // Interleaved sources show the absolute start; otherwise the relative
                            // origin "00.000" is shown.
                            return mergeMode != OfflineSourceMergeMode.Interleaved ? new TimeSpan(0).ToString("ss\\.fff") : startTime.ToString("dd'.'MM'.'yyyy HH':'mm':'ss'.'fff");
                        }
                        return string.Empty;

                    case TimeRangeMode.RangeSpecifiedInSeconds:
                        return new TimeSpan(0).ToString("ss\\.fff");

                    case TimeRangeMode.RangeSpecifiedInDaysHoursMinutesAndSeconds:
                        // A zero TimeSpan in this format reads "0:00:00:00.000", matching the day
                        // layout of the end converter.
                        return new TimeSpan(0).ToString("d\\:hh\\:mm\\:ss\\.fff");

                    case TimeRangeMode.RangeSpecifiedByWallclockTime:
                        return startTime.ToString("dd'.'MM'.'yyyy HH':'mm':'ss'.'fff");

                    default:
                        return startTime.ToString("dd'.'MM'.'yyyy HH':'mm':'ss'.'fff");
                }
            }
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
