/*
 * Builds a one-line settings summary for display from four bound values: the merge mode, a break
 * condition string and two flags for active channel mappings and breakpoints. The merge mode is
 * turned into text through a list of mode/text pairs passed as the converter parameter, and the
 * other parts are appended comma-separated after it. Conversion back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Resources;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter, that converts all information of channel mappings and break conditions into a
    /// single string.
    /// </summary>
    internal class SettingsDigestStringMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects at least four values in this order: merge mode, break condition string,
            // channel-mapping flag, breakpoint flag; any type mismatch, a non-string target type
            // or a missing mode/text list gives an empty string.
            if (!(values[0] is OfflineSourceMergeMode) || !(values[1] is string) || !(values[2] is bool) || !(values[3] is bool) ||
                targetType != typeof(string) || values.Length == 0 || !(parameter is List<Tuple<OfflineSourceMergeMode, string>>))
            {
                return string.Empty;
            }

            var mergeModeTexts = (List<Tuple<OfflineSourceMergeMode, string>>)parameter;
            var stringBuilder = new StringBuilder();
            var mergeModeText = mergeModeTexts.Find(elem => elem.Item1 == (OfflineSourceMergeMode)values[0]);

            // A merge mode with no entry in the list throws instead of being shown blank.
            if (mergeModeText == null)
            {
                throw new ArgumentException(ExceptionTexts.EnumMemberNotMappedToAString);
            }

            stringBuilder.Append(mergeModeText.Item2);

            string breakCondition = values[1].ToString();

            // An empty condition adds nothing; with mode text M, condition "x > 5", mapping flag
            // true and breakpoint flag false the result is "M, x > 5, " followed by the
            // channel-mappings text.
            if (!string.IsNullOrEmpty(breakCondition))
            {
                stringBuilder.Append($", {values[1]}");
            }

            if ((bool)values[2])
            {
                stringBuilder.Append($", {Texts.ChannelMappingsActive}");
            }

            if ((bool)values[3])
            {
                stringBuilder.Append($", {Texts.BreakPointsActive}");
            }

            return stringBuilder.ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
