/*
 * Builds the merge-mode combo box entries from a flag telling whether wall clock time is
 * available; ConvertBack throws, so binding runs one way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Resources;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class MergeModeComboBoxConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-bool value, such as null, gives an empty list.
            if (!(value is bool))
            {
                return new List<Tuple<string, OfflineSourceMergeMode>>();
            }

            bool isWallclockTimeAvailable = (bool)value;
            // Merging by measurement time is always the first entry; wall clock merging is
            // appended only when the flag is true, so the list holds one or two items.
            var displayListItems = new List<Tuple<string, OfflineSourceMergeMode>>
                {
                    Tuple.Create(Texts.ByMeasurementTimeListItem, OfflineSourceMergeMode.MeasurementDataTime)
                };
            if (isWallclockTimeAvailable)
            {
                displayListItems.Add(Tuple.Create(Texts.ByWallClockTimeListItem, OfflineSourceMergeMode.WallClockTime));
            }

            return displayListItems;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
