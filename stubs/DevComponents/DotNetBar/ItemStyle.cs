// Stand-in for DevComponents.DotNetBar.ItemStyle (third-party DotNetBar): the look of a panel or its title.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
        public int MarginLeft { get; set; }
        public bool UseMnemonic { get; set; } = true;
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        public int CornerDiameter { get; set; }
    }
}
