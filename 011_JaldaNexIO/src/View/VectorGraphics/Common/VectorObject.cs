using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace JaldaNex.IO.View.VectorGraphics.Common
{
    /// <summary>
    /// Base class for vector graphics primitives
    /// </summary>
    public abstract class VectorObject
    {
        /// <summary>
        /// Every primitive starts with its own paint that neither strokes nor fills, so it draws
        /// nothing until a paint with a border or fill is set.
        /// </summary>
        protected VectorObject()
        {
            Paint = new VectorPaint();
        }

        /// <summary>
        /// The underlying paint for (when not explicitly using a different paint)
        /// </summary>
        public VectorPaint Paint { get; set; }
    }

    namespace Primitives
    {
        /// <summary>
        /// Representing a simple circle/ellipse
        /// </summary>
        internal class VectorCircle : VectorObject
        {
            /// <summary>
            /// Radius is half the drawn size; the canvas draws a box of 2 * radius around the
            /// center.
            /// </summary>
            public VectorCircle(PointF center, float radius)
            {
                Center = center;
                Radius = radius;
            }

            /// <summary>
            /// The center of this circle
            /// </summary>
            public PointF Center { get; private set; }

            /// <summary>
            /// The radius of this circle
            /// </summary>
            public float Radius { get; private set; }
        }

        /// <summary>
        /// Representing a circle segment, i.e. only a part of a circle's outer ring
        /// Used to display things like a traffic light state display
        /// </summary>
        internal class VectorCircleSegment : VectorCircle
        {
            /// <summary>
            /// The angles are passed straight to Graphics.DrawArc, so they are in degrees, measured
            /// clockwise from the positive x axis.
            /// </summary>
            public VectorCircleSegment(PointF center, float radius, float startAngle, float sweepAngle)
                : base(center, radius)
            {
                StartAngle = startAngle;
                SweepAngle = sweepAngle;
            }
            /// <summary>
            /// The angle to start drawing the circle segment from
            /// </summary>
            public float StartAngle { get; private set; }

            /// <summary>
            /// The angle the circle segment spans, measured from the start angle
            /// </summary>
            public float SweepAngle { get; private set; }
        }

        /// <summary>
        /// Representing a Bezier curve
        /// </summary>
        internal class VectorBezier : VectorObject
        {
            /// <summary>
            /// P2 and P3 pull the curve but are not on it; only P1 and P4 are passed through.
            /// </summary>
            public VectorBezier(PointF p1, PointF p2, PointF p3, PointF p4)
            {
                P1 = p1;
                P2 = p2;
                P3 = p3;
                P4 = p4;
            }

            /// <summary>
            /// The start point of the Bezier curve
            /// </summary>
            public PointF P1 { get; private set; }

            /// <summary>
            /// The first control point of the Bezier curve
            /// </summary>
            public PointF P2 { get; private set; }

            /// <summary>
            /// The second control point of the Bezier curve
            /// </summary>
            public PointF P3 { get; private set; }

            /// <summary>
            /// The end point of the Bezier curve
            /// </summary>
            public PointF P4 { get; private set; }
        }

        /// <summary>
        /// Representing a simple line
        /// </summary>
        internal class VectorLine : VectorObject
        {
            /// <summary>
            /// Start and end are in drawing coordinates; the canvas adds its offset and scale when
            /// drawing.
            /// </summary>
            public VectorLine(PointF start, PointF end)
            {
                Start = start;
                End = end;
            }

            /// <summary>
            /// The end of the line
            /// </summary>
            public PointF End { get; private set; }

            /// <summary>
            /// The start of the line
            /// </summary>
            public PointF Start { get; private set; }
        }

        /// <summary>
        /// Representing a simple line with arrow heads drawn at both ends
        /// </summary>
        internal class VectorArrow : VectorLine
        {
            /// <summary>
            /// The canvas draws a head at both Start and End, each pointing away from the other
            /// end.
            /// </summary>
            public VectorArrow(PointF start, PointF end, float arrowHeadWidth, float arrowHeadLength)
                : base(start, end)
            {
                ArrowHeadWidth = arrowHeadWidth;
                ArrowHeadLength = arrowHeadLength;
            }

            /// <summary>
            /// The width of the arrow head
            /// </summary>
            public float ArrowHeadWidth { get; private set; }

            /// <summary>
            /// The length of the arrow head
            /// </summary>
            public float ArrowHeadLength { get; private set; }
        }

        /// <summary>
        /// Representing an open path that does not form a closed polygon, i.e. a series of connected
        /// line segments or a polyline
        /// </summary>
        internal class VectorPath : VectorObject
        {
            /// <summary>
            /// The sequence is stored without copying and read again on every repaint, so a lazy
            /// query runs again each time. The canvas strokes it with DrawLines, which needs at
            /// least two points.
            /// </summary>
            public VectorPath(IEnumerable<PointF> points)
            {
                Points = points;
            }

            /// <summary>
            /// The vertices of the path as an ordered collection of points
            /// </summary>
            public IEnumerable<PointF> Points { get; private set; }
        }
    }
}
