/*
 * Draws a list of vector primitives, scaled to fit and centered in a Windows Forms control.
 * RecalculateTransform derives one uniform scale and a centering offset from the client size,
 * CanvasWidth, CanvasHeight and CanvasBorder; it runs on the first paint and on every resize.
 * OnPaint then calls Redraw, which applies the scale to the Graphics object, clips to the canvas
 * area and sends each object of DrawingDataSource to a Draw method chosen by its runtime type. The
 * Draw methods add the offset to every coordinate in drawing units, and the Graphics scale turns
 * both into pixels. Callers change the drawing and then call HandleDrawingDataSourceChanged to
 * repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives;
using JaldaNex.IO.View.VectorGraphics.Common.Primitives;

namespace JaldaNex.IO.View.VectorGraphics.Common
{
    /// <summary>
    /// Represents a graphically editable and fully scalable vector graphic
    /// </summary>
    public class VectorCanvas : UserControl
    {
        /// <summary>
        /// Used when an object's Paint is null; since VectorObject's constructor assigns a new
        /// VectorPaint, this applies only when Paint has been set to null explicitly.
        /// </summary>
        private static readonly VectorPaint DefaultPaint = VectorPaint.CreateStrokePaint(Color.Black, 1.0f);
        /// <summary>
        /// Fallback for VectorText objects whose Font was never assigned, as the VectorText
        /// constructor leaves it unset.
        /// </summary>
        private static readonly VectorFont DefaultVectorFont = new VectorFont();

        /// <summary>
        /// Shared by every DrawText call; each call overwrites both alignments before drawing, so
        /// no setting carries over from one text to the next.
        /// </summary>
        private readonly StringFormat mFormat = new StringFormat();

        /// <summary>
        /// The horizontal offset of this vector graphic
        /// </summary>
        private float mOffsetX;

        /// <summary>
        /// The vertical offset of this vector graphic
        /// </summary>
        private float mOffsetY;

        /// <summary>
        /// The scale of this vector graphic, i.e. how large the drawing area
        /// has to be to display the whole content
        /// </summary>
        private float mScale;

        /// <summary>
        /// Whether or not the vector image has been initialized and is ready to
        /// be drawn by the underlying windows form control
        /// </summary>
        private bool mWasInitialized;

        /// <summary>
        /// The border added to the vector image when calculating the auto transform,
        /// i.e. how much space to add between the edge of the graphic and the
        /// edge of the control
        /// </summary>
        public float CanvasBorder { get; set; }

        /// <summary>
        /// The natural height of the drawing
        /// </summary>
        public float CanvasHeight { get; set; }

        /// <summary>
        /// The natural width of the drawing
        /// </summary>
        public float CanvasWidth { get; set; }

        /// <summary>
        /// The underlying source of the drawing
        /// </summary>
        public VectorDrawing DrawingDataSource { get; set; }

        public VectorCanvas()
            : base()
        {
            // make sure our drawing is smooth
            DoubleBuffered = true;
            // ResizeRedraw invalidates the whole client area on resize, so the drawing is
            // repainted with the transform OnResize has just recomputed.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        private void DrawCircle(Graphics g, PointF center,  float radius, VectorPaint paint)
        {
            // r is the diameter and x, y is the top-left corner of the bounding square; center
            // (10,10) with radius 5 gives a 10 by 10 square at (5,5) before the offset.
            float r = radius * 2;
            float x = center.X + mOffsetX - r / 2;
            float y = center.Y + mOffsetY - r / 2;

            // draw the border
            if (paint.HasBorder)
            {
                // The border is stroked before the fill, so the fill paints over the inner half of
                // the pen width.
                using (var pen = new Pen(paint.BorderColor, paint.BorderWidth))
                {
                    g.DrawEllipse(pen, x, y, r, r);
                }
            }

            // fill the circle
            if (paint.HasFill)
            {
                using (var fillBrush = new SolidBrush(paint.FillColor))
                {
                    g.FillEllipse(fillBrush, x, y, r, r);
                }
            }
        }

        /// <summary>
        /// Strokes only an arc of the outline, never a fill; angles are in degrees as DrawArc takes
        /// them, measured clockwise from the positive x axis.
        /// </summary>
        private void DrawCircleSegment(Graphics g, PointF center, float radius, float startAngle, float sweepAngle, VectorPaint paint)
        {
            float r = radius * 2;
            float x = center.X + mOffsetX - r / 2;
            float y = center.Y + mOffsetY - r / 2;

            // draw the border
            if (paint.HasBorder)
            {
                using (var pen = new Pen(paint.BorderColor, paint.BorderWidth))
                {
                    g.DrawArc(pen, x, y, r, r, startAngle, sweepAngle);
                }
            }
        }

        private void DrawLine(Graphics g, PointF start, PointF end, VectorPaint paint)
        {
            float x1 = start.X + mOffsetX;
            float y1 = start.Y + mOffsetY;
            float x2 = end.X + mOffsetX;
            float y2 = end.Y + mOffsetY;

            // Lines are stroked with the border color and width whether or not HasBorder is set,
            // so even a default VectorPaint draws a black line one unit wide.
            using (var pen = new Pen(paint.BorderColor, paint.BorderWidth))
            {
                if (paint.IsDashed)
                {
                    pen.DashStyle = DashStyle.Dash;
                }
                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// Draws the shaft, then one head at each end. Each head's angle points away from the line,
        /// so both heads face outward. For start (0,0) and end (0,10), the end angle is 0 and the
        /// start angle is 180.
        /// </summary>
        private void DrawArrow(Graphics g, PointF start, PointF end, float arrowHeadWidth, float arrowHeadLength, VectorPaint paint)
        {
            float x1 = start.X + mOffsetX;
            float y1 = start.Y + mOffsetY;
            float x2 = end.X + mOffsetX;
            float y2 = end.Y + mOffsetY;

            using (var pen = new Pen(paint.BorderColor, paint.BorderWidth))
            {
                if (paint.IsDashed)
                {
                    pen.DashStyle = DashStyle.Dash;
                }
                g.DrawLine(pen, x1, y1, x2, y2);
            }

            float startAngle = VectorUtils.GetVectorAngle(x2, y2, x1, y1);
            DrawArrowHead(g, x1, y1, startAngle, arrowHeadWidth, arrowHeadLength, paint);

            float endAngle = VectorUtils.GetVectorAngle(x1, y1, x2, y2);
            DrawArrowHead(g, x2, y2, endAngle, arrowHeadWidth, arrowHeadLength, paint);
        }

        /// <summary>
        /// The triangle's base is centered on (x, y) and its apex lies arrowHeadLength along the
        /// local positive y axis. The translate and rotate turn that axis to the given angle, so
        /// angle 0 points the apex down the screen. The saved transform is restored at the end so
        /// later primitives are not rotated.
        /// </summary>
        private void DrawArrowHead(Graphics g, float x, float y, float angle, float arrowHeadWidth, float arrowHeadLength, VectorPaint paint)
        {
            Matrix oldMatrix = g.Transform.Clone();
            g.TranslateTransform(x, y);
            g.RotateTransform(angle);

            PointF[] points = new PointF[3];
            points[0] = new PointF(-arrowHeadWidth / 2, 0);
            points[1] = new PointF(0, arrowHeadLength);
            points[2] = new PointF(arrowHeadWidth / 2, 0);

            // draw the border
            if (paint.HasBorder)
            {
                using (var pen = new Pen(paint.BorderColor, paint.BorderWidth))
                {
                    g.DrawPolygon(pen, points);
                }
            }

            // fill the polygon
            if (paint.HasFill)
            {
                using (var fillBrush = new SolidBrush(paint.FillColor))
                {
                    g.FillPolygon(fillBrush, points);
                }
            }

            g.Transform = oldMatrix;
        }

        /// <summary>
        /// Draws an open polyline through the points in order, using the border color and width
        /// regardless of HasBorder and never filling. DrawLines needs at least two points.
        /// </summary>
        private void DrawPath(Graphics g, IEnumerable<PointF> points, VectorPaint paint)
        {
            // transform the points
            List<PointF> points2 = points.Select(p => new PointF(p.X + mOffsetX, p.Y + mOffsetY)).ToList();

            using (var pen = new Pen(paint.BorderColor, paint.BorderWidth))
            {
                g.DrawLines(pen, points2.ToArray());
            }
        }

        /// <summary>
        /// The polygon is closed back to its first point. The points are offset once into a list,
        /// then copied to an array for each GDI+ call.
        /// </summary>
        private void DrawPolygon(Graphics g, IEnumerable<PointF> points, VectorPaint paint)
        {
            // transform the points
            List<PointF> points2 = points.Select(p => new PointF(p.X + mOffsetX, p.Y + mOffsetY)).ToList();

            // draw the border
            if (paint.HasBorder)
            {
                using (var pen = new Pen(paint.BorderColor, paint.BorderWidth))
                {
                    g.DrawPolygon(pen, points2.ToArray());
                }
            }

            // fill the polygon
            if (paint.HasFill)
            {
                using (var fillBrush = new SolidBrush(paint.FillColor))
                {
                    g.FillPolygon(fillBrush, points2.ToArray());
                }
            }
        }

        /// <summary>
        /// Only the outline is drawn, and only when HasBorder is set; P2 and P3 act as control
        /// points.
        /// </summary>
        private void DrawBezier(Graphics g, PointF p1, PointF p2, PointF p3, PointF p4, VectorPaint paint)
        {
            // draw the border
            if (paint.HasBorder)
            {
                using (var pen = new Pen(paint.BorderColor, paint.BorderWidth))
                {                    
                    g.DrawBezier(pen, TransformPoint(p1), TransformPoint(p2), TransformPoint(p3), TransformPoint(p4));
                }
            }
        }

        private PointF TransformPoint(PointF p)
        {
            return new PointF(p.X + mOffsetX, p.Y + mOffsetY);
        }

        /// <summary>
        /// Min and Abs normalize the corners so either diagonal pair works; corners (10,20) and
        /// (4,5) give x 4, y 5, width 6 and height 15 before the offset.
        /// </summary>
        private void DrawRect(Graphics g, PointF topLeft, PointF bottomRight, VectorPaint paint)
        {
            float x = Math.Min(topLeft.X, bottomRight.X) + mOffsetX;
            float y = Math.Min(topLeft.Y, bottomRight.Y) + mOffsetY;
            float width = Math.Abs(topLeft.X - bottomRight.X);
            float height = Math.Abs(topLeft.Y - bottomRight.Y);

            // draw the border
            if (paint.HasBorder)
            {
                using (var pen = new Pen(paint.BorderColor, paint.BorderWidth))
                {
                    g.DrawRectangle(pen, x, y, width, height);
                }
            }

            // fill the rectangle
            if (paint.HasFill)
            {
                using (var fillBrush = new SolidBrush(paint.FillColor))
                {
                    g.FillRectangle(fillBrush, x, y, width, height);
                }
            }
        }

        /// <summary>
        /// Text uses the paint's fill color whatever HasFill says. The alignments place the string
        /// relative to the given point, so Center with Center centers it on that point. A
        /// VectorFont built with a size is in pixel units, which the Graphics scale enlarges or
        /// shrinks with the rest of the drawing.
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


            // draw the text
            {
                using (var fillbrush = new SolidBrush(paint.FillColor))
                {
                    g.DrawString(text, font.InternalFont, fillbrush, x, y, mFormat);
                }
            }
        }

        /// <summary>
        /// Setting DrawingDataSource or changing its objects does not repaint by itself; this
        /// invalidates the control and repaints it at once.
        /// </summary>
        public void HandleDrawingDataSourceChanged()
        {
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // The transform is computed lazily on the first paint, so a control painted before any
            // resize still has a scale and an offset.
            if (!mWasInitialized)
            {
                RecalculateTransform();
                mWasInitialized = true;
            }

            Redraw(pe.Graphics);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            RecalculateTransform();
        }

        /// <summary>
        /// Takes the smaller of the two scales so the canvas plus a border on each side fits, then
        /// centers it. The offsets are divided by the scale because they are added to drawing
        /// coordinates before the Graphics scale applies. For example, a 400 by 200 client, a 100
        /// by 100 canvas and border 10 give scales 3.33 and 1.67, so mScale is 1.67. Offset X is
        /// then (400 - 166.7) / 2 / 1.67 = 70, and offset Y is 10, which equals the border.
        /// </summary>
        private void RecalculateTransform()
        {            
            // we subtract the border twice so that we have a border both on the left and right
            float scaleWidth = ClientRectangle.Width/(CanvasWidth + CanvasBorder*2.0f);
            float scaleHeight = ClientRectangle.Height/(CanvasHeight + CanvasBorder*2.0f);
            mScale = Math.Min(scaleWidth, scaleHeight);

            float scaledWidth = CanvasWidth*mScale;
            float scaledHeight = CanvasHeight*mScale;
            mOffsetX = ((ClientRectangle.Width - scaledWidth)/2.0f)/mScale;
            mOffsetY = ((ClientRectangle.Height - scaledHeight)/2.0f)/mScale;
        }

        private void Redraw(Graphics g)
        {
            // Drawing is skipped before the first transform, when there is no data source, or when
            // the scale is infinite. The scale is infinite when a positive client size is divided
            // by a zero canvas extent plus border in both directions.
            if (!mWasInitialized || float.IsInfinity(mScale) || DrawingDataSource == null)
            {
                return;
            }

            // use high quality rendering
            g.SmoothingMode = SmoothingMode.HighQuality;

            // clear so we got a fresh start
            g.Clear(BackColor);

            // apply camera transformations 
            g.ScaleTransform(mScale, mScale);
            // Clips to the canvas rectangle in drawing units, with one unit of slack on every
            // side; content outside CanvasWidth by CanvasHeight is cut off.
            g.SetClip(new RectangleF(mOffsetX - 1, mOffsetY -1 , CanvasWidth + 2, CanvasHeight+2));

            // draw all the primitives in this vector drawing
            foreach (var drawingObject in DrawingDataSource.VectorObjects)
            {
                if (drawingObject is VectorArrow)
                {
                    var arrow = drawingObject as VectorArrow;
                    DrawArrow(g, arrow.Start, arrow.End, arrow.ArrowHeadWidth, arrow.ArrowHeadLength,
                              drawingObject.Paint ?? DefaultPaint);
                }
                if (drawingObject is VectorLine)
                {
                    var line = drawingObject as VectorLine;
                    DrawLine(g, line.Start, line.End, drawingObject.Paint ?? DefaultPaint);
                }
                else if (drawingObject is VectorCircleSegment)
                {
                    // This branch comes before the VectorCircle test because VectorCircleSegment
                    // derives from VectorCircle and would otherwise be drawn as a full circle.
                    var circle = drawingObject as VectorCircleSegment;
                    DrawCircleSegment(g, circle.Center, circle.Radius, circle.StartAngle, circle.SweepAngle, drawingObject.Paint ?? DefaultPaint);
                }
                else if (drawingObject is VectorCircle)
                {
                    var circle = drawingObject as VectorCircle;
                    DrawCircle(g, circle.Center, circle.Radius, drawingObject.Paint ?? DefaultPaint);
                }
                else if (drawingObject is VectorRect)
                {
                    var rect = drawingObject as VectorRect;
                    DrawRect(g, rect.TopLeft, rect.BottomRight, drawingObject.Paint ?? DefaultPaint);
                }
                else if (drawingObject is VectorText)
                {
                    var text = drawingObject as VectorText;
                    DrawText(g, text.Font ?? DefaultVectorFont, text.Position, text.Text, text.HAlign, text.VAlign, drawingObject.Paint ?? DefaultPaint);
                }
                else if (drawingObject is VectorPolygon)
                {
                    var poly = drawingObject as VectorPolygon;
                    DrawPolygon(g, poly.Points, drawingObject.Paint ?? DefaultPaint);
                }
                else if (drawingObject is VectorPath)
                {
                    var path = drawingObject as VectorPath;
                    DrawPath(g, path.Points, drawingObject.Paint ?? DefaultPaint);
                }
                else if(drawingObject is VectorBezier)
                {
                    var bezier = drawingObject as VectorBezier;
                    DrawBezier(g, bezier.P1, bezier.P2, bezier.P3,bezier.P4, drawingObject.Paint ?? DefaultPaint);
                }
            }

            // apply canvas inverse transformations, reset
            g.ScaleTransform(1/mScale, 1/mScale);               
        }
    }
}
