// Stand-in for ActiproSoftware.Drawing.SimpleBorder (third-party ActiproSoftware library): a border style and colour.
using System.Drawing;

namespace ActiproSoftware.Drawing
{
    public class SimpleBorder
    {
        public SimpleBorder(SimpleBorderStyle style, Color color)
        {
            Style = style;
            Color = color;
        }

        public SimpleBorderStyle Style { get; private set; }

        public Color Color { get; private set; }
    }
}
