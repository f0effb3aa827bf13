/*
 * Binds a dialog size to two integer source values, joining width and height into a Size and
 * splitting a Size back into them.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class DialogSizeMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length == 2)
            {
                // Each entry must be int or null; a null in either slot, or an array not of length
                // two, returns DoNothing so the target keeps its size. For example {800, 600}
                // becomes an 800 by 600 Size.
                if (values.All(value => value is int || value == null))
                {
                    int? posX = (int?)values[0];
                    int? posY = (int?)values[1];
                    if (posX != null && posY != null)
                    {
                        int width = (int)values[0];
                        int height = (int)values[1];

                        return new Size(width, height);
                    }
                }
            }

            return DataBinding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Unlike the location converter, writing back does not depend on any control's
            // visibility.
            if (value is Size)
            {
                var runningFillTool = (Size)value;

                return new object[] { runningFillTool.Width, runningFillTool.Height };
            }

            return new object[] { DataBinding.DoNothing, DataBinding.DoNothing };
        }
    }
}
