/*
 * Builds the time range mode combo box entries from two bound values, a wall clock availability
 * flag and the current merge mode; binding runs one way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Resources;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class TimeRangeModeComboBoxConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            // The merge mode is checked for type only; its value does not change which entries are
            // built.
            if (value.Length == 2 && value[0] is bool && value[1] is OfflineSourceMergeMode)
            {
                bool isWallclockTimeAvailable = (bool)value[0];
                // Entire range and the two numeric range modes are always listed in this order; a
                // true flag appends the wall clock range as a fourth item.
                var displayListItems = new List<Tuple<string, TimeRangeMode>>
                {
                    Tuple.Create(Texts.EntireTimeRangeListItem, TimeRangeMode.EntireRange),
                    Tuple.Create(Texts.TimeRangeSpecifiedInSecondsListItem, TimeRangeMode.RangeSpecifiedInSeconds),
                    Tuple.Create(
                        Texts.TimeRangeSpecifiedInDaysHoursMinutesAndSecondsListItem,
                        TimeRangeMode.RangeSpecifiedInDaysHoursMinutesAndSeconds)
                };
                if (isWallclockTimeAvailable)
                {
                    displayListItems.Add(Tuple.Create(Texts.TimeRangeSpecifiedByWallclockTimeListItem, TimeRangeMode.RangeSpecifiedByWallclockTime));
                }
                return displayListItems;
            }

            // A wrong count or wrong types give an empty list.
            return new List<Tuple<string, TimeRangeMode>>();
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
