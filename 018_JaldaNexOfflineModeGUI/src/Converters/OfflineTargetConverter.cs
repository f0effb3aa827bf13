using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter, that converts all instances of <see cref="IOfflineTarget" /> to a tuple
    /// consisting of the readable name of the offline target and its ID.
    /// </summary>
    internal class OfflineTargetConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<IOfflineTarget> offlineTargets)
            {
                // Items are (readable name, id) tuples in the source order.
                return offlineTargets.Select(offlineTarget => Tuple.Create(offlineTarget.ReadableName, offlineTarget.Id)).ToList();
            }

            // Non-matching input gives an empty list, so list controls get no items rather than
            // null.
            return new List<Tuple<string, string>>();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
