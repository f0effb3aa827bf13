// Stand-in for DevExpress.Utils.Drawing.CheckObjectPainter (third-party DevExpress): lays out and paints a check box.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class CheckObjectPainter
    {
        /// <summary>Places the glyph at the left of the bounds and the caption beside it.</summary>
        public Rectangle CalcObjectBounds(ObjectInfoArgs e)
        {
            var check = e as BaseCheckObjectInfoArgs;
            if (check != null)
            {
                Rectangle bounds = check.Bounds;
                check.GlyphRect = new Rectangle(bounds.X, bounds.Y, System.Math.Min(13, bounds.Width), bounds.Height);
                check.CaptionRect = new Rectangle(bounds.X + check.GlyphRect.Width, bounds.Y, System.Math.Max(0, bounds.Width - check.GlyphRect.Width), bounds.Height);
            }
            return e.Bounds;
        }
    }
}
