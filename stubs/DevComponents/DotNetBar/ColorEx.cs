// Stand-in for DevComponents.DotNetBar.ColorEx (third-party DotNetBar): a colour given directly or by scheme part.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;
        public eColorSchemePart ColorSchemePart { get; set; }
    }
}
