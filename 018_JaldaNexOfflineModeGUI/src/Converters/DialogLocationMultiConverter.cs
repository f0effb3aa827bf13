/*
 * Binds a dialog location to two integer source values: Convert joins X and Y into a Point, and
 * ConvertBack splits a Point into them again, but only while the control passed as parameter is
 * visible.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class DialogLocationMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length == 2)
            {
                // Both entries must be int or null; a null in either slot, or an array not of
                // length two, returns DoNothing and the target keeps its current location.
                if (values.All(value => value is int || value == null))
                {
                    int? posX = (int?)values[0];
                    int? posY = (int?)values[1];
                    if (posX != null && posY != null)
                    {
                        int x = (int)values[0];
                        int y = (int)values[1];

                        return new Point(x, y);
                    }
                }
            }

            return DataBinding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // For a hidden or missing control both slots get DoNothing, so the source values stay
            // as they were.
            if (value is Point && parameter is Control && ((Control)parameter).Visible)
            {
                var point = (Point)value;
                return new object[] { point.X, point.Y };
            }

            return new object[] { DataBinding.DoNothing, DataBinding.DoNothing };
        }
    }
}
