using System;
using System.Globalization;
using DevExpress.XtraEditors.Repository;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Turns the normalized start and end of the time range (values[0] and values[1], each 0 to
    /// 1000000, null for the start or end of the measurement) into the range of the track bar and back.
    /// </summary>
    internal class RelativeTimeRangeToTrackBarRangeMultiConverter : IMultiValueConverter
    {
        private const int Maximum = 1000000;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length != 2)
            {
                return DataBinding.DoNothing;
            }

            int start = values[0] as int? ?? 0;
            int end = values[1] as int? ?? Maximum;
            return new TrackBarRange(Math.Max(0, Math.Min(start, Maximum)), Math.Max(0, Math.Min(end, Maximum)));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (!(value is TrackBarRange))
            {
                return new[] { DataBinding.DoNothing, DataBinding.DoNothing };
            }

            var range = (TrackBarRange)value;
            return new object[] { (int?)range.Minimum, (int?)range.Maximum };
        }
    }
}
