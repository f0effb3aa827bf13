using System;
using System.Globalization;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter to get the attachements of a file: returns the value of the attachment section of
    /// the given <see cref="IHierarchicalKeyValuePair" />, or an empty string if there is none.
    /// </summary>
    internal class HasAttachementsValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Empty string rather than null in every fallback, so bound text never receives null.
            if (value is IHierarchicalKeyValuePair root && root.Children != null)
            {
                if (root.Children.Count == 0)
                {
                    return string.Empty;
                }

                // Matches on the localized key; only the first matching child is used.
                var childItem = root.Children.FirstOrDefault(item => item.Key == Texts.FileHasAttachements);

                if (childItem != null)
                {
                    return childItem.Value;
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
