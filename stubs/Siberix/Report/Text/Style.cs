// Stand-in for Siberix.Report.Text.Style (third-party Siberix report library): font and fill of a text.
using Siberix.Graphics;

namespace Siberix.Report.Text
{
    public class Style
    {
        public Style(Font font, Brush brush)
        {
            Font = font;
            Brush = brush;
        }

        public Font Font { get; }
        public Brush Brush { get; }
    }
}
