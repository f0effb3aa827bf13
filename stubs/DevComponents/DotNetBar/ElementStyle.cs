// Stand-in for DevComponents.DotNetBar.ElementStyle (third-party DotNetBar): the background style of a control.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public eStyleBorderType BorderBottom { get; set; }
        public Color BorderBottomColor { get; set; } = Color.Empty;
        public int BorderBottomWidth { get; set; }
        public string Class { get; set; } = "";
        public eCornerType CornerType { get; set; }
    }
}
