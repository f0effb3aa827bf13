// Stand-in for ActiproSoftware.Drawing.SolidColorBackgroundFill (third-party ActiproSoftware library): fills with one colour.
using System.Drawing;

namespace ActiproSoftware.Drawing
{
    public class SolidColorBackgroundFill : BackgroundFill
    {
        private readonly Color mColor;

        public SolidColorBackgroundFill(Color color)
        {
            mColor = color;
        }

        public override Color Color
        {
            get { return mColor; }
        }
    }
}
