/*
 * Formats the measurement end for display from the start and end ticks, the time range mode, an
 * enabled flag, a space flag and the source merge mode. Relative modes show the distance from
 * start to end, and the others show the end as a wall-clock timestamp. Unexpected input, or too
 * little room in the UI, yields an empty string. The value is for display only, so ConvertBack
 * throws.
 */
using System;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.ViewModels;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class MeasurementEndTimeMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The six values must arrive in this order and with these types; the ticks become
            // DateTime values so their difference is a TimeSpan.
            if (values != null && values.Length == 6 && values[0] is long && values[1] is long && values[2] is TimeRangeMode && values[3] is bool && values[4] is bool && values[5] is OfflineSourceMergeMode)
            {
                var measurementStart = new DateTime((long) values[0]);
                var measurementEnd = new DateTime((long)values[1]);
                var timeRangeMode = (TimeRangeMode)values[2];
                var isMeasurementEndEnabled = (bool)values[3];
                var areDateTimeDisplayProbablyEnoughSpaceAvailableInUI = (bool)values[4];
                var mergeMode = (OfflineSourceMergeMode)values[5];

                if (!areDateTimeDisplayProbablyEnoughSpaceAvailableInUI)
                {
                    return string.Empty;
                }

                switch (timeRangeMode)
                {
                    case TimeRangeMode.EntireRange:
                        if (isMeasurementEndEnabled)
                        {
                            // Non-interleaved sources show elapsed seconds, while interleaved
                            // sources show the absolute end time.
                            return mergeMode != OfflineSourceMergeMode.Interleaved ? (measurementEnd - measurementStart).TotalSeconds.ToString("0.000") : measurementEnd.ToString("dd'.'MM'.'yyyy HH':'mm':'ss'.'fff");
                        }
                        return string.Empty;

                    case TimeRangeMode.RangeSpecifiedInSeconds:
                        // Example: an end 15,000,000 ticks after the start gives 1.5 s, shown as
                        // "1.500" with the current culture's decimal separator, since the culture
                        // argument is not used.
                        return (measurementEnd - measurementStart).TotalSeconds.ToString("0.000");

                    case TimeRangeMode.RangeSpecifiedInDaysHoursMinutesAndSeconds:
                        // Example: 1 day, 2 h, 3 min and 4.5 s is shown as "1:02:03:04.500".
                        return (measurementEnd - measurementStart).ToString("d\\:hh\\:mm\\:ss\\.fff");

                    case TimeRangeMode.RangeSpecifiedByWallclockTime:
                        // The quoted separators keep the dots and colons fixed regardless of
                        // culture.
                        return measurementEnd.ToString("dd'.'MM'.'yyyy HH':'mm':'ss'.'fff");

                    default:
                        return measurementEnd.ToString("dd'.'MM'.'yyyy HH':'mm':'ss'.'fff");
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
