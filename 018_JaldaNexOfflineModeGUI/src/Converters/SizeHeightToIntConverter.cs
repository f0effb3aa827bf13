/*
 * Binds an integer to the height of a Size: the width is taken from a Size passed as the converter
 * parameter, and converting back extracts the height.
 */
using System;
using System.Drawing;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// A <see cref="T:Vector.WinFormsMvvm.IValueConverter" /> to convert an integer value into a
    /// Size.
    /// </summary>
    internal class SizeHeightToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Size originalSize = default(Size);
            var integerValue = value as int?;

            // Needs a boxed int and a Size parameter; 120 with parameter (300, 50) gives (300,
            // 120), otherwise an empty Size (0, 0) is returned.
            if (integerValue != null && parameter is Size)
            {
                originalSize = (Size)parameter;

                return new Size(originalSize.Width, (int)value);
            }

            return originalSize;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Size)
            {
                Size size = (Size)value;

                return size.Height;
            }

            // Any value that is not a Size converts back to height 0.
            return 0;
        }
    }
}
