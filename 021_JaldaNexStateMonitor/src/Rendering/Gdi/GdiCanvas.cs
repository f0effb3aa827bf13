/*
 * Draws rectangles, lines, points, rhombi and text with GDI+ into the Graphics set for the running
 * paint. Long world coordinates are turned into screen pixels through the current world section's
 * offsets and zoom factors; int overloads take screen pixels as they are. Every drawing method
 * returns without drawing while Graphics is null, so the owner sets it before painting. Overloads
 * without a colour use the defaults set through the write-only properties. Pens, brushes and fonts
 * are created and disposed within each call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JaldaNex.StateMonitor.Rendering.Gdi
{
    /// <summary>
    /// Background and foreground canvas that draws with GDI+ straight into the Graphics of the
    /// view's paint (the Windows Forms counterpart of the WPF canvases). World coordinates are
    /// translated as the WPF canvases do.
    /// </summary>
    internal class GdiCanvas : IBackgroundCanvas, IForegroundCanvas
    {
        /// <summary>
        /// Supplies the offsets, zoom factors and screen size used by the translations and
        /// AutoFill; UpdateWorldSection replaces it.
        /// </summary>
        private WorldSectionImpl mWorldSection;
        /// <summary>
        /// Defaults for overloads without a colour argument; mBackgroundColor is also what AutoFill
        /// paints and BackColor returns.
        /// </summary>
        private Color mLineColor = Color.Black;
        private Color mFillColor = Color.White;
        private Color mBorderColor = Color.Gray;
        private Color mPointColor = Color.Black;
        private Color mTextColor = Color.Black;
        private Color mBackgroundColor = Color.White;

        internal GdiCanvas(WorldSectionImpl worldSection)
        {
            mWorldSection = worldSection;
        }

        /// <summary>
        /// The graphics of the running paint; null outside of it.
        /// </summary>
        internal System.Drawing.Graphics Graphics { get; set; }

        internal Color BackColor { get { return mBackgroundColor; } }

        internal void UpdateWorldSection(WorldSectionImpl worldSection)
        {
            mWorldSection = worldSection;
        }

        public IWorldSection WorldSection { get { return mWorldSection; } }

        public Color DefaultLineColor { set { mLineColor = value; } }

        public Color DefaultFillColor { set { mFillColor = value; } }

        public Color DefaultBorderColor { set { mBorderColor = value; } }

        public Color DefaultPointColor { set { mPointColor = value; } }

        public Color DefaultTextColor { set { mTextColor = value; } }

        public Color BackgroundColor { set { mBackgroundColor = value; } }

        private int TranslateX(long coord)
        {
            // Example: worldOffset.x 1000, zoomFactorX 0.5, screenOffset.x 20 turn coord 1400 into
            // (400 * 0.5) + 20 = 220. The clamp to ±100000 keeps far-off coordinates inside the
            // range of the int cast.
            double x = (coord - mWorldSection.worldOffset.x) * mWorldSection.zoomFactorX + mWorldSection.screenOffset.x;
            return (int)Math.Max(-100000, Math.Min(100000, x));
        }

        private int TranslateY(long coord)
        {
            // Unlike TranslateX, the result is not clamped.
            return (int)((coord - mWorldSection.worldOffset.y) * mWorldSection.zoomFactorY + mWorldSection.screenOffset.y);
        }

        private System.Drawing.Rectangle Translate(Rectangle<long> r)
        {
            // Width is taken from the two translated edges, so the clamp applies to both ends; a
            // negative difference becomes 0, which Fill and Border then skip. Height is a length,
            // so it is only scaled, without offsets.
            int x1 = TranslateX(r.location.x);
            int x2 = TranslateX(r.location.x + r.width);
            return new System.Drawing.Rectangle(x1, TranslateY(r.location.y), Math.Max(0, x2 - x1), (int)(r.height * mWorldSection.zoomFactorY));
        }

        private static System.Drawing.Rectangle ToRect(Rectangle<int> r)
        {
            // Int rectangles are already screen coordinates and are copied unchanged.
            return new System.Drawing.Rectangle(r.location.x, r.location.y, r.width, r.height);
        }

        private void Fill(System.Drawing.Rectangle r, Color fill)
        {
            // Calls outside a paint and rectangles with no area draw nothing.
            if (Graphics == null || r.Width <= 0 || r.Height <= 0)
                return;
            using (SolidBrush brush = new SolidBrush(fill))
                Graphics.FillRectangle(brush, r);
        }

        private void Border(System.Drawing.Rectangle r, Color line)
        {
            if (Graphics == null || r.Width <= 0 || r.Height <= 0)
                return;
            using (Pen pen = new Pen(line))
                Graphics.DrawRectangle(pen, r);
        }

        public void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<long> r, Color lineColor, Color fillColor)
        {
            System.Drawing.Rectangle rect = Translate(r);
            Fill(rect, fillColor);
            Border(rect, lineColor);
        }

        public void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<int> r, Color lineColor, Color fillColor)
        {
            Fill(ToRect(r), fillColor);
            Border(ToRect(r), lineColor);
        }

        public void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<long> r, Color fillColor)
        {
            // Uses the default border colour as the outline.
            DrawRectangleWithBorder(owner, r, mBorderColor, fillColor);
        }

        public void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<int> r, Color fillColor)
        {
            DrawRectangleWithBorder(owner, r, mBorderColor, fillColor);
        }

        public void DrawRectangleWithoutBorder(IDrawableItem owner, Rectangle<long> r, Color fillColor)
        {
            Fill(Translate(r), fillColor);
        }

        public void DrawPoint(IDrawableItem owner, Point<long> p)
        {
            DrawPoint(owner, p, mPointColor);
        }

        public void DrawPoint(IDrawableItem owner, Point<long> p, Color c)
        {
            // A 3 by 3 pixel square covering x - 2 to x and y - 1 to y + 1 around the translated
            // point.
            Fill(new System.Drawing.Rectangle(TranslateX(p.x) - 2, TranslateY(p.y) - 1, 3, 3), c);
        }

        public void DrawHorizontalLine(IDrawableItem owner, long x1, long x2, long y, int lineWidth)
        {
            if (Graphics == null)
                return;
            // lineWidth is the pen width in pixels; the line uses the default line colour.
            using (Pen pen = new Pen(mLineColor, lineWidth))
                Graphics.DrawLine(pen, TranslateX(x1), TranslateY(y), TranslateX(x2), TranslateY(y));
        }

        public void DrawVerticalLine(IDrawableItem owner, long x, long y1, long y2)
        {
            if (Graphics == null)
                return;
            using (Pen pen = new Pen(mLineColor))
                Graphics.DrawLine(pen, TranslateX(x), TranslateY(y1), TranslateX(x), TranslateY(y2));
        }

        public void DrawDashedVerticalLine(IDrawableItem owner, long x, long y1, long y2)
        {
            if (Graphics == null)
                return;
            // Dashed, in the default line colour.
            using (Pen pen = new Pen(mLineColor) { DashStyle = DashStyle.Dash })
                Graphics.DrawLine(pen, TranslateX(x), TranslateY(y1), TranslateX(x), TranslateY(y2));
        }

        public void DrawOpenRectDashed(IDrawableItem owner, Rectangle<long> r)
        {
            if (Graphics == null)
                return;
            System.Drawing.Rectangle rect = Translate(r);
            // Unlike Border, the size is not checked here, and the outline uses the default border
            // colour.
            using (Pen pen = new Pen(mBorderColor) { DashStyle = DashStyle.Dash })
                Graphics.DrawRectangle(pen, rect);
        }

        public void DrawOpenRectSolid(IDrawableItem owner, Rectangle<long> r, Color c)
        {
            Border(Translate(r), c);
        }

        /// <summary>
        /// Fills the area below the given world y with the background colour.
        /// </summary>
        public void AutoFill(long y)
        {
            if (Graphics == null)
                return;
            // The fill runs from the translated y to the bottom of the screen area. Example:
            // screenOffset.y 10, screenHeight 200 and top 150 give a height of 60.
            int top = TranslateY(y);
            // A y below the screen area gives a height of 0, which Fill skips.
            Fill(new System.Drawing.Rectangle(mWorldSection.screenOffset.x, top, mWorldSection.screenWidth, Math.Max(0, mWorldSection.screenOffset.y + mWorldSection.screenHeight - top)), mBackgroundColor);
        }

        public void DrawLine(IDrawableItem owner, Point<long> p1, Point<long> p2)
        {
            DrawLine(owner, p1, p2, mLineColor);
        }

        public void DrawLine(IDrawableItem owner, Point<long> p1, Point<long> p2, Color c)
        {
            if (Graphics == null)
                return;
            using (Pen pen = new Pen(c))
                Graphics.DrawLine(pen, TranslateX(p1.x), TranslateY(p1.y), TranslateX(p2.x), TranslateY(p2.y));
        }

        public void DrawRhombus(IDrawableItem owner, Rectangle<int> r, Color backColor)
        {
            DrawRhombus(owner, r, backColor, mLineColor);
        }

        public void DrawRhombus(IDrawableItem owner, Rectangle<int> r, Color backColor, Color lineColor)
        {
            if (Graphics == null)
                return;
            // The corners lie at the midpoints of the rectangle's edges: for r = (0, 0, 10, 6)
            // they are (5, 0), (10, 3), (5, 6) and (0, 3).
            int cx = r.location.x + r.width / 2;
            int cy = r.location.y + r.height / 2;
            System.Drawing.Point[] points = new System.Drawing.Point[]
            {
                new System.Drawing.Point(cx, r.location.y), new System.Drawing.Point(r.location.x + r.width, cy),
                new System.Drawing.Point(cx, r.location.y + r.height), new System.Drawing.Point(r.location.x, cy)
            };
            // Filled first, then outlined, so the outline stays visible on top of the fill.
            using (SolidBrush brush = new SolidBrush(backColor))
                Graphics.FillPolygon(brush, points);
            using (Pen pen = new Pen(lineColor))
                Graphics.DrawPolygon(pen, points);
        }

        public void DrawText(IDrawableItem owner, long x, long y, string text, int fontSize, TextAlignment align)
        {
            DrawText(owner, x, y, text, mTextColor, fontSize, align);
        }

        public void DrawText(IDrawableItem owner, int x, int y, string text, int fontSize, TextAlignment align)
        {
            DrawText(owner, x, y, text, mTextColor, fontSize, align);
        }

        public void DrawText(IDrawableItem owner, long x, long y, string text, Color c, int fontSize, TextAlignment align)
        {
            // World coordinates are translated here and passed on to the int overload, which does
            // the drawing.
            DrawText(owner, TranslateX(x), TranslateY(y), text, c, fontSize, align);
        }

        public void DrawText(IDrawableItem owner, int x, int y, string text, Color c, int fontSize, TextAlignment align)
        {
            // Null or empty text draws nothing.
            if (Graphics == null || string.IsNullOrEmpty(text))
                return;
            // The font size is given in pixels, and MeasureText uses the same font, so the two
            // results match.
            using (Font font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel))
            using (SolidBrush brush = new SolidBrush(c))
            {
                float width = Graphics.MeasureString(text, font).Width;
                // Left puts the text's left edge at x, Right puts its right edge there, and any
                // other alignment centres it. Example: width 40 and x 100 give 60 for Right and 80
                // for centred. y is the top of the text.
                float left = align == TextAlignment.Left ? x : align == TextAlignment.Right ? x - width : x - width / 2;
                Graphics.DrawString(text, font, brush, left, y);
            }
        }

        /// <summary>
        /// Glow and shadow effects are not drawn here.
        /// </summary>
        public void SetEffect(IDrawableItem owner, Effect e, bool enable, Color c)
        {
        }

        public int MeasureText(string text, int fontSize)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            // Measures with a Graphics of its own on a 1 by 1 bitmap, so it works outside a paint
            // when Graphics is null.
            using (Font font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel))
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
            {
                // The width is rounded up to whole pixels, so the text fits in the returned width.
                return (int)Math.Ceiling(g.MeasureString(text, font).Width);
            }
        }
    }
}
