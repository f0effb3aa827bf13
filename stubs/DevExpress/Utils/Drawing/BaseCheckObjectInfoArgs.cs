// Stand-in for DevExpress.Utils.Drawing.BaseCheckObjectInfoArgs (third-party DevExpress): what a check painter draws.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class BaseCheckObjectInfoArgs : ObjectInfoArgs
    {
        private Graphics mGraphics;

        public string Caption { get; set; } = "";

        public Rectangle GlyphRect { get; set; }

        public Rectangle CaptionRect { get; set; }

        public new Graphics Graphics
        {
            get { return mGraphics ?? base.Graphics; }
            set { mGraphics = value; }
        }

        /// <summary>Moves the glyph and caption by the given offsets.</summary>
        public void OffsetContent(int x, int y)
        {
            Rectangle glyph = GlyphRect;
            glyph.Offset(x, y);
            GlyphRect = glyph;
            Rectangle caption = CaptionRect;
            caption.Offset(x, y);
            CaptionRect = caption;
        }
    }
}
