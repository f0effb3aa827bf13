// Stand-in for DevComponents.DotNetBar.ColorScheme (third-party DotNetBar): the item colours the callers set.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Every colour here starts as Color.Empty, where the library starts from its scheme's
    /// defaults.
    /// </summary>
    public class ColorScheme
    {
        public Color ItemHotBackground { get; set; }
        public Color ItemHotBackground2 { get; set; }
        public Color ItemHotBorder { get; set; }
        public Color ItemCheckedBackground { get; set; }
        public Color ItemCheckedBackground2 { get; set; }
        public Color ItemCheckedBorder { get; set; }
        public Color ItemCheckedText { get; set; }
        public Color ItemPressedBackground { get; set; }
        public Color ItemPressedBackground2 { get; set; }
        public Color ItemPressedBorder { get; set; }
    }
}
