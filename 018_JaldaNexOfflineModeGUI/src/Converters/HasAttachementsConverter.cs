/*
 * Tells a binding whether a hierarchical key/value tree has an attachment entry, by looking for a
 * direct child whose key equals the resource text for attachments; conversion back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// Converter to determine whether a file has attachements: returns true if the given
    /// <see cref="IHierarchicalKeyValuePair" /> contains the attachment section.
    /// </summary>
    internal class HasAttachementsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not such a pair, or one with a null child list, falls through to
            // false.
            if (value is IHierarchicalKeyValuePair root && root.Children != null)
            {
                if (root.Children.Count == 0)
                {
                    return false;
                }

                // Only direct children are searched, comparing keys ordinally against the resource
                // text, so an attachment entry nested deeper is not found.
                var childItem = root.Children.FirstOrDefault(item => item.Key == Texts.FileHasAttachements);

                return childItem != null;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
