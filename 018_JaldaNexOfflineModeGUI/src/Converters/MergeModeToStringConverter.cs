using System;
using System.Collections.Generic;
using System.Globalization;
using JaldaNex.OfflineMode.GUI.Resources;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter, that converts a <see cref="T:OfflineSourceMergeMode" /> to a
    /// <see cref="T:System.String" />.
    /// </summary>
    internal class MergeModeToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts a given <see cref="T:OfflineSourceMergeMode" /> in to a
        /// <see cref="T:System.String" />.
        /// </summary>
        /// <param name="value">
        /// The value that should be converted. Should be a <see cref="T:OfflineSourceMergeMode" />.
        /// </param>
        /// <param name="targetType">
        /// The target data type, must be <see cref="T:System.String" />.
        /// </param>
        /// <param name="parameter">
        /// Will be a <see cref="T:System.String" /> resource representing the value passed.
        /// </param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// If <paramref name="value" /> is a valid <see cref="T:OfflineSourceMergeMode" /> the
        /// <see cref="T:System.String" /> representing <paramref name="value" />.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any mismatch in value, target type or parameter shape yields empty text instead of
            // an exception.
            if (!(value is OfflineSourceMergeMode) || targetType != typeof(string) || !(parameter is List<Tuple<OfflineSourceMergeMode, string>>))
            {
                return string.Empty;
            }

            var mergeModeTexts = (List<Tuple<OfflineSourceMergeMode, string>>)parameter;
            // The first tuple for the mode wins, so duplicate entries after it are ignored.
            var mergeModeText = mergeModeTexts.Find(elem => elem.Item1 == (OfflineSourceMergeMode)value);

            // A mode missing from the text table throws, so every enum member needs an entry in
            // the parameter list.
            if (mergeModeText == null)
            {
                throw new ArgumentException(ExceptionTexts.EnumMemberNotMappedToAString);
            }

            return mergeModeText.Item2;
        }

        /// <summary>
        /// Unused. All data binding is only one way (view-model to view).
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Not used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
