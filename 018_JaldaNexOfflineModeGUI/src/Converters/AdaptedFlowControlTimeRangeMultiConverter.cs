/*
 * Converts between a duration stored as ticks and the TimeSpan edited in the UI, paired with the
 * flow control time range mode. Convert turns the ticks into a TimeSpan whatever the mode.
 * ConvertBack writes the ticks back together with the mode read from the view model passed as
 * parameter, and only once a measurement start is known.
 */
using System;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class AdaptedFlowControlTimeRangeMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Needs exactly the ticks first and the mode second; any other shape yields null.
            if (values != null && values.Length == 2 && values[0] is long && values[1] is TimeRangeMode)
            {
                var durationTicks = (long)values[0];
                var timeRangeMode = (TimeRangeMode)values[1];

                switch (timeRangeMode)
                {
                    case TimeRangeMode.EntireRange:
                    case TimeRangeMode.RangeSpecifiedInSeconds:
                    case TimeRangeMode.RangeSpecifiedInDaysHoursMinutesAndSeconds:
                        // Example: 15,000,000 ticks become a TimeSpan of 1.5 seconds; the
                        // wallclock and default branches produce the same value.
                        return new TimeSpan(durationTicks);

                    case TimeRangeMode.RangeSpecifiedByWallclockTime:
                        return new TimeSpan(durationTicks);

                    default:
                        return new TimeSpan(durationTicks);
                }
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (value is TimeSpan && targetTypes != null && targetTypes.Length == 2 && parameter is IFlowControlConfigViewModel)
            {
                var flowControlConfig = (IFlowControlConfigViewModel)parameter;
                var measurementStart = flowControlConfig.MeasurementStart;

                var duration = (TimeSpan)value;
                // Without a measurement start nothing is written back, and the fallback below
                // returns null and DataBinding.DoNothing instead.
                if (measurementStart.HasValue)
                {
                    return new object[] {duration.Ticks, flowControlConfig.TimeRangeMode};
                }
            }
            return new object[] {null, DataBinding.DoNothing};
        }
    }
}
