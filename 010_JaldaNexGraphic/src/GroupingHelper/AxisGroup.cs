using System.Drawing;

namespace JaldaNex.Graphic.GroupingHelper
{
    public class AxisGroup
    {
        private Color mColor;

        internal AxisGroup()
        {
            IsSingleAxis = false;
        }

        internal int BackupIndex { get; set; }
        internal bool IsSingleAxis { get; set; }
        internal string Name { get; set; }
        internal string Caption { get; set; }
        internal System.Drawing.Color TextColor { get; private set; }  // Text color must react on the group color so it always has a nice contrast to it, think on bright backgrounds and white text
        internal System.Drawing.Color Color
        {
            get
            {
                return mColor;
            }
            set
            {
                mColor = value;
                // TextColor is set only here, so it follows every change of the group colour.
                TextColor = GetTextColor(mColor);
            }
        }


        private Color GetTextColor (Color backColor)
        {
            Color ret;

            int red = backColor.R * 2;
            int green = backColor.G * 5;  // Green is weighted as the most striking component.
            int blue = backColor.B;
            
            // The weighted sum runs from 0 to 2040 (255 × 8). Yellow (255,255,0) gives 510 + 1275
            // = 1785, so black; pure red gives 510, so white.
            if ((red + green + blue) > 1024)
            {
                // If (over all) the color is bright we return black.
                ret = Color.Black;
            }
            else
            {
                ret = Color.White;
            }

            return ret;
        }
    }
}
