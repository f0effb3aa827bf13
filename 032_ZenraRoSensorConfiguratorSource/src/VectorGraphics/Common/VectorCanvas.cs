/*
 * Windows Forms control that paints a VectorDrawing by fitting a logical canvas of CanvasWidth by
 * CanvasHeight, plus CanvasBorder on each side, into the client area, keeping the aspect ratio and
 * centring it. RecalculateTransform derives one scale and an X/Y offset; the first OnPaint
 * computes them, and OnResize refreshes them. Redraw applies the scale to the Graphics, clips to
 * the canvas and hands each object, by type, to a Draw helper. The helpers add the offset, which
 * is kept in canvas units, before the shared scale turns coordinates into pixels. Objects without
 * a paint or font fall back to a black 1-unit stroke and the system default font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common
{
    public class VectorCanvas : UserControl
    {
        /// <summary>
        /// Used for any object whose Paint is null; its FillColor is black by default, so text
        /// without a paint is drawn black too.
        /// </summary>
        private static readonly VectorPaint DefaultPaint = VectorPaint.CreateStrokePaint(Color.Black, 1f);
        private static readonly VectorFont DefaultVectorFont = new VectorFont();
        /// <summary>
        /// Reused by every DrawText call, which sets both alignments before each draw, so no
        /// alignment carries over from one label to the next.
        /// </summary>
        private readonly StringFormat mFormat;
        /// <summary>
        /// Offsets are in canvas units, not pixels; they are added to every coordinate before the
        /// scale transform multiplies it.
        /// </summary>
        private float mOffsetX;
        private float mOffsetY;
        private float mScale;
        /// <summary>
        /// Set by the first OnPaint, and Redraw draws nothing until then, so canvas sizes assigned
        /// after construction are still used for the first transform.
        /// </summary>
        private bool mWasInitialized;

        public VectorCanvas()
        {
            // Double buffering avoids flicker between Clear and the drawing, and ResizeRedraw
            // repaints the whole control on every resize.
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            mFormat = new StringFormat();
        }

        public float CanvasBorder { get; set; }

        public float CanvasHeight { get; set; }

        public float CanvasWidth { get; set; }

        public VectorDrawing DrawingDataSource { get; set; }

        /// <summary>
        /// When true, resizing keeps the old scale and offset; the control still repaints, but with
        /// the stale transform.
        /// </summary>
        public bool IgnoreResizeEvents { get; set; }

        /// <summary>
        /// Converts centre and radius into the bounding box GDI+ expects: centre 10,10 with radius
        /// 5 gives a 10 by 10 box at 5,5, before the offset. The border is drawn before the fill,
        /// so the fill covers the inner half of the pen.
        /// </summary>
        private void DrawCircle(Graphics g, PointF center, float radius, VectorPaint paint)
        {
            float diameter = radius * 2f;
            float x = center.X + mOffsetX - diameter / 2;
            float y = center.Y + mOffsetY - diameter / 2;
            if (paint.HasBorder)
            {
                using (var p = new Pen(paint.BorderColor, paint.BorderWidth))
                {
                    g.DrawEllipse(p, x, y, diameter, diameter);
                }
            }
            if (paint.HasFill)
            {
                using (var p = new SolidBrush(paint.FillColor))
                {
                    g.FillEllipse(p, x, y, diameter, diameter);
                }
            }
        }

        /// <summary>
        /// Lines always use the border colour and width, whatever HasBorder says, and they are the
        /// only shape that honours IsDashed.
        /// </summary>
        private void DrawLine(Graphics g, PointF start, PointF end, VectorPaint paint)
        {
            float startX = start.X + mOffsetX;
            float startY = start.Y + mOffsetY;
            float endX = end.X + mOffsetX;
            float endY = end.Y + mOffsetY;
            using (var p = new Pen(paint.BorderColor, paint.BorderWidth))
            {
                if (paint.IsDashed)
                {
                    p.DashStyle = DashStyle.Dash;
                }
                g.DrawLine(p, startX, startY, endX, endY);
            }
        }

        /// <summary>
        /// Draws an open polyline without fill; GDI+ DrawLines needs at least two points.
        /// </summary>
        private void DrawPath(Graphics g, IEnumerable<PointF> points, VectorPaint paint)
        {
            List<PointF> finalPoints = points.Select(p => new PointF(p.X + mOffsetX, p.Y + mOffsetY)).ToList();
            using (var p = new Pen(paint.BorderColor, paint.BorderWidth))
            {
                g.DrawLines(p, finalPoints.ToArray());
            }
        }

        /// <summary>
        /// The points are offset and materialised once, so the sequence is enumerated a single time
        /// per draw; as with the other shapes, the outline is drawn first and the fill second.
        /// </summary>
        private void DrawPolygon(Graphics g, IEnumerable<PointF> points, VectorPaint paint)
        {
            List<PointF> finalPoints = points.Select(p => new PointF(p.X + mOffsetX, p.Y + mOffsetY)).ToList();
            if (paint.HasBorder)
            {
                using (var p = new Pen(paint.BorderColor, paint.BorderWidth))
                {
                    g.DrawPolygon(p, finalPoints.ToArray());
                }
            }
            if (paint.HasFill)
            {
                using (var p = new SolidBrush(paint.FillColor))
                {
                    g.FillPolygon(p, finalPoints.ToArray());
                }
            }
        }

        /// <summary>
        /// Min and Abs normalise the corners, so corners 50,80 and 10,20 draw at 10,20 with size 40
        /// by 60, whichever one was passed as top-left.
        /// </summary>
        private void DrawRect(Graphics g, PointF topLeft, PointF bottomRight, VectorPaint paint)
        {
            float x = Math.Min(topLeft.X, bottomRight.X) + mOffsetX;
            float y = Math.Min(topLeft.Y, bottomRight.Y) + mOffsetY;
            float width = Math.Abs(topLeft.X - bottomRight.X);
            float height = Math.Abs(topLeft.Y - bottomRight.Y);
            if (paint.HasBorder)
            {
                using (var p = new Pen(paint.BorderColor, paint.BorderWidth))
                {
                    g.DrawRectangle(p, x, y, width, height);
                }
            }
            if (paint.HasFill)
            {
                using (var p = new SolidBrush(paint.FillColor))
                {
                    g.FillRectangle(p, x, y, width, height);
                }
            }
        }

        /// <summary>
        /// Position is the anchor point: Near puts the text's left or top edge on it, Far its right
        /// or bottom edge, and Center its middle. The text colour comes from FillColor; border
        /// settings are ignored.
        /// </summary>
        private void DrawText(Graphics g, VectorFont font, PointF position, string text, VectorText.Alignment hAlign, VectorText.Alignment vAlign, VectorPaint paint)
        {
            float x = position.X + mOffsetX;
            float y = position.Y + mOffsetY;
            if (hAlign == VectorText.Alignment.Near)
            {
                mFormat.Alignment = StringAlignment.Near;
            }
            if (hAlign == VectorText.Alignment.Far)
            {
                mFormat.Alignment = StringAlignment.Far;
            }
            if (hAlign == VectorText.Alignment.Center)
            {
                mFormat.Alignment = StringAlignment.Center;
            }
            if (vAlign == VectorText.Alignment.Near)
            {
                mFormat.LineAlignment = StringAlignment.Near;
            }
            if (vAlign == VectorText.Alignment.Far)
            {
                mFormat.LineAlignment = StringAlignment.Far;
            }
            if (vAlign == VectorText.Alignment.Center)
            {
                mFormat.LineAlignment = StringAlignment.Center;
            }
            using (var b = new SolidBrush(paint.FillColor))
            {
                g.DrawString(text, font.InternalFont, b, x, y, mFormat);
            }
        }

        /// <summary>
        /// Refresh invalidates the control and repaints it at once, so call this after replacing or
        /// changing the drawing to show its current content.
        /// </summary>
        public void HandleDrawingDataSourceChanged()
        {
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Computing the transform on the first paint picks up canvas sizes that were assigned
            // after construction, even if no resize follows.
            if (!mWasInitialized)
            {
                RecalculateTransform();
                mWasInitialized = true;
            }
            Redraw(e.Graphics);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (!IgnoreResizeEvents)
            {
                RecalculateTransform();
            }
        }

        /// <summary>
        /// The scale is the smaller of the two axis ratios, so the bordered canvas fits both ways.
        /// The offset centres the unbordered canvas and is divided by the scale to stay in canvas
        /// units. Example: client 500 by 200, canvas 1000 by 130, border 0 give horizontal 0.5 and
        /// vertical about 1.54, so scale 0.5, offsetX 0 and offsetY (200 - 65) / 2 / 0.5 = 135.
        /// </summary>
        private void RecalculateTransform()
        {
            float horizontal = ClientRectangle.Width / (CanvasWidth + (CanvasBorder * 2f));
            float vertical = ClientRectangle.Height / (CanvasHeight + (CanvasBorder * 2f));
            mScale = Math.Min(horizontal, vertical);
            float visibleWidth = CanvasWidth * mScale;
            float visibleHeight = CanvasHeight * mScale;
            mOffsetX = ((ClientRectangle.Width - visibleWidth) / 2) / mScale;
            mOffsetY = ((ClientRectangle.Height - visibleHeight) / 2) / mScale;
        }

        private void Redraw(Graphics g)
        {
            // Nothing is drawn before the first transform, when the scale came out infinite (as a
            // zero-sized canvas in a non-empty client gives), or when no drawing is set.
            if (!mWasInitialized || float.IsInfinity(mScale) || DrawingDataSource == null)
            {
                return;
            }
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            g.Clear(BackColor);
            g.ScaleTransform(mScale, mScale);
            // The clip is in canvas units and covers the canvas area plus one unit on each side,
            // so strokes on the edge are not cut while the border area stays blank.
            g.SetClip(new RectangleF(mOffsetX - 1f, mOffsetY - 1f, CanvasWidth + 2, CanvasHeight + 2));
            // List order is paint order. Each object matches at most one branch, and types not
            // listed here are skipped.
            foreach (VectorObject drawing in DrawingDataSource.VectorObjects)
            {
                if (drawing is VectorLine)
                {
                    VectorLine l = drawing as VectorLine;
                    DrawLine(g, l.Start, l.End, drawing.Paint ?? DefaultPaint);
                    continue;
                }
                if (drawing is VectorCircle)
                {
                    VectorCircle c = drawing as VectorCircle;
                    DrawCircle(g, c.Center, c.Radius, drawing.Paint ?? DefaultPaint);
                    continue;
                }
                if (drawing is VectorRect)
                {
                    VectorRect r = drawing as VectorRect;
                    DrawRect(g, r.TopLeft, r.BottomRight, drawing.Paint ?? DefaultPaint);
                    continue;
                }
                if (drawing is VectorText)
                {
                    VectorText t = drawing as VectorText;
                    DrawText(g, t.Font ?? DefaultVectorFont, t.Position, t.Text, t.HAlign, t.VAlign, drawing.Paint ?? DefaultPaint);
                    continue;
                }
                if (drawing is VectorPolygon)
                {
                    VectorPolygon p = drawing as VectorPolygon;
                    DrawPolygon(g, p.Points, drawing.Paint ?? DefaultPaint);
                    continue;
                }
                if (drawing is VectorPath)
                {
                    VectorPath p = drawing as VectorPath;
                    DrawPath(g, p.Points, drawing.Paint ?? DefaultPaint);
                    continue;
                }
            }
            // Reverts the scale, so the Graphics is back in pixel units after drawing.
            g.ScaleTransform(1f / mScale, 1f / mScale);
        }
    }
}
