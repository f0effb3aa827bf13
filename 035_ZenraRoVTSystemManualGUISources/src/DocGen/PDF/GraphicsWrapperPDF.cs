/*
 * Converts screen-style drawing calls into polygons, lines and text on the current canvas. Every
 * shape becomes a list of points: rectangles become their corners, ellipses become 24 points, and
 * curves become straight segments. The points pass through the accumulated transform before they
 * reach the canvas, and pen widths and font sizes are multiplied by its scale. Calls made while no
 * canvas is set draw nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using Siberix.Report.Section;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    /// <summary>
    /// IGraphics over a canvas of the PDF report: the drawables paint the documentation pages
    /// with the same calls as the screen; transforms are applied here, so the canvas gets page
    /// points. Images are not drawn.
    /// </summary>
    public class GraphicsWrapperPDF : IGraphics
    {
        /// <summary>
        /// Vertex count for ellipses; more points give smoother outlines.
        /// </summary>
        private const int EllipseSegments = 24;

        private ICanvas mCanvas;
        /// <summary>
        /// Built up by the Rotate, Scale and Translate calls and reset by SetCanvas, so one
        /// canvas's transforms never reach the next.
        /// </summary>
        private Matrix mTransform = new Matrix();

        /// <summary>
        /// The canvas the next drawing goes to; the transform starts anew.
        /// </summary>
        public void SetCanvas(ICanvas canvas)
        {
            mCanvas = canvas;
            mTransform = new Matrix();
        }

        private PointF[] Map(params PointF[] points)
        {
            // TransformPoints rewrites the array in place, so the copy keeps the caller's points
            // unchanged.
            PointF[] mapped = (PointF[])points.Clone();
            mTransform.TransformPoints(mapped);
            return mapped;
        }

        private float Scale
        {
            get
            {
                // Scale is the length of the transformed unit x vector: ScaleTransform(2,2) gives
                // (2,0), so 2, and a pure rotation leaves it at 1. TransformVectors ignores
                // translation, and a non-uniform scale contributes only its x factor.
                PointF[] v = { new PointF(1, 0) };
                mTransform.TransformVectors(v);
                return (float)Math.Sqrt(v[0].X * v[0].X + v[0].Y * v[0].Y);
            }
        }

        private static Siberix.Graphics.Color ToColor(Color c)
        {
            // Only red, green and blue are carried over, so alpha is dropped.
            return new Siberix.Graphics.Color(c.R, c.G, c.B);
        }

        private Siberix.Graphics.Pen ToPen(Pen pen)
        {
            // The width follows the scale but never goes below 0.1, so a zero-width pen still gets
            // a positive width.
            return new Siberix.Graphics.Pen(ToColor(pen.Color), Math.Max(0.1f, pen.Width * Scale));
        }

        private static Siberix.Graphics.Brush ToBrush(Brush brush)
        {
            SolidBrush solid = brush as SolidBrush;
            // Only solid brushes keep their colour; any other brush becomes gray.
            return new Siberix.Graphics.SolidColorBrush(ToColor(solid != null ? solid.Color : Color.Gray));
        }

        private static PointF[] Corners(RectangleF rect)
        {
            return new[] { new PointF(rect.Left, rect.Top), new PointF(rect.Right, rect.Top), new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Bottom) };
        }

        private static PointF[] EllipsePoints(Rectangle rect)
        {
            // Point i of 0..23 lies at angle 2πi/24 around the centre: for rect (0,0,10,20), point
            // 0 is (10,10) and point 6 is (5,20).
            return Enumerable.Range(0, EllipseSegments).Select(i =>
            {
                double a = 2 * Math.PI * i / EllipseSegments;
                return new PointF(rect.X + rect.Width / 2f + (float)Math.Cos(a) * rect.Width / 2f, rect.Y + rect.Height / 2f + (float)Math.Sin(a) * rect.Height / 2f);
            }).ToArray();
        }

        private void Polygon(Pen pen, Brush brush, PointF[] points)
        {
            if (mCanvas != null)
            {
                // Outline and fill use the same call; a null pen or brush leaves that part out.
                mCanvas.DrawPolygon(pen != null ? ToPen(pen) : null, brush != null ? ToBrush(brush) : null, Map(points));
            }
        }

        private void Polyline(Pen pen, PointF[] points)
        {
            if (mCanvas == null)
            {
                return;
            }
            PointF[] mapped = Map(points);
            // Each consecutive pair of points becomes one line, so n points give n−1 segments and
            // a single point draws nothing.
            for (int i = 1; i < mapped.Length; i++)
            {
                mCanvas.DrawLine(ToPen(pen), mapped[i - 1].X, mapped[i - 1].Y, mapped[i].X, mapped[i].Y);
            }
        }

        public void Clear(Color c) { }
        public void Dispose() { }
        public void DrawCurve(Pen pen, Point[] pts) { Polyline(pen, pts.Select(p => (PointF)p).ToArray()); }
        public void DrawEllipse(Pen pen, Rectangle rect) { Polygon(pen, null, EllipsePoints(rect)); }
        public void DrawImage(Image image, Rectangle rect) { }
        public void DrawImage(Image image, Rectangle rect, float x, float y, float width, float height, GraphicsUnit graphicsUnit, ImageAttributes attributes) { }
        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2) { Polyline(pen, new[] { new PointF(x1, y1), new PointF(x2, y2) }); }
        public void DrawLine(Pen pen, Point p1, Point p2) { Polyline(pen, new PointF[] { p1, p2 }); }
        /// <summary>
        /// Paths with fewer than two points are skipped; the rest become one closed polygon through
        /// their points.
        /// </summary>
        public void DrawPath(Pen pen, GraphicsPath path) { if (path.PointCount > 1) Polygon(pen, null, path.PathPoints); }
        public void DrawPolygon(Pen pen, Point[] pts) { Polygon(pen, null, pts.Select(p => (PointF)p).ToArray()); }
        public void DrawRectangle(Pen pen, Rectangle rect) { Polygon(pen, null, Corners(rect)); }
        public void DrawRectangle(Pen pen, float x1, float x2, float width, float height) { Polygon(pen, null, Corners(new RectangleF(x1, x2, width, height))); }

        public void DrawString(string text, Font font, Brush brush, float posx, float posy)
        {
            if (mCanvas != null)
            {
                // Only the anchor point is transformed, and the size in points is scaled like a
                // pen width; the brush and colour are not passed on.
                PointF p = Map(new PointF(posx, posy))[0];
                mCanvas.DrawText(text, font.SizeInPoints * Scale, p.X, p.Y);
            }
        }

        public void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format)
        {
            DrawString(text, font, brush, x, y);
        }

        public void FillEllipse(Brush brush, Rectangle rect) { Polygon(null, brush, EllipsePoints(rect)); }
        public void FillPath(Brush brush, GraphicsPath path) { if (path.PointCount > 1) Polygon(null, brush, path.PathPoints); }
        public void FillPolygon(Brush brush, Point[] pts) { Polygon(null, brush, pts.Select(p => (PointF)p).ToArray()); }
        public void FillRectangle(Brush brush, Rectangle rect) { Polygon(null, brush, Corners(rect)); }
        public void FillRectangle(Brush brush, float x1, float x2, float width, float height) { Polygon(null, brush, Corners(new RectangleF(x1, x2, width, height))); }
        public void Flush() { }
        public void RotateTransform(float angle) { mTransform.Rotate(angle); }
        public void ScaleTransform(float x, float y) { mTransform.Scale(x, y); }
        public void SetupSmoothing() { }
        public void TranslateTransform(float x, float y) { mTransform.Translate(x, y); }
    }
}
