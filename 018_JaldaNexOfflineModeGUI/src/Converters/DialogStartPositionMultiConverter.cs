/*
 * Chooses a dialog start position from a stored X and Y: a point on the virtual screen gives
 * Manual placement, and anything else centres the dialog on its parent; ConvertBack throws, so
 * binding runs one way.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    internal class DialogStartPositionMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length == 2)
            {
                // 'is int?' matches a boxed int, so this accepts the same inputs as an int check;
                // nulls, a wrong count or non-int entries all fall through to CenterParent.
                if (values.All(value => value is int?||value==null))
                {
                    int? posX = (int?)values[0];
                    int? posY = (int?)values[1];
                    if (posX != null && posY != null)
                    {
                        int x = (int)values[0];
                        int y = (int)values[1];
                        if (IsOffscreen(x,y))
                        {
                            return FormStartPosition.CenterParent;
                        }
                        else
                        {
                            return FormStartPosition.Manual;
                        }
                    }
                }
            }
            return FormStartPosition.CenterParent;
        }

        private bool IsOffscreen(int windowLeft, int windowTop)
        {
            //get virtual screen rectangle
            Rectangle vScreen = SystemInformation.VirtualScreen;
            //take only 30 pixels into account
            int IsVisible = 30;

            // The point counts as on screen when its left lies from the screen's left edge up to
            // 30 pixels short of its right edge, and likewise vertically. On a 1920 by 1080
            // virtual screen at the origin, (1890, 1050) passes and (1891, 0) does not.
            if (windowLeft >= (vScreen.Left) && windowLeft <= (vScreen.Right - IsVisible)
                &&
                windowTop >= (vScreen.Top) && (windowTop <= (vScreen.Bottom - IsVisible)))
                return false;
            else return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
