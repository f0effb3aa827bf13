using System;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter to handle a change of the merge mode: Changing the merge mode has to change the
    /// time range mode as well, so this converter is used to perform this task.
    /// </summary>
    internal class MergeModeConverter : IValueConverter
    {
        /// <summary>
        /// Passes the value through; the side effect happens only when the view writes back.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Invalid input yields the enum default rather than throwing, so the binding still
            // receives a merge mode.
            if (!(value is OfflineSourceMergeMode) || !(parameter is IFlowControlConfigViewModel))
            {
                return default(OfflineSourceMergeMode);
            }

            var newMergeMode = (OfflineSourceMergeMode)value;
            var viewModel = (IFlowControlConfigViewModel)parameter;

            // The time range is reset only on an actual change, which keeps a user's range when
            // the same mode is selected again.
            if (newMergeMode != viewModel.OfflineSourceMergeMode)
            {
                viewModel.TimeRangeMode = TimeRangeMode.EntireRange;
            }

            return newMergeMode;
        }
    }
}
