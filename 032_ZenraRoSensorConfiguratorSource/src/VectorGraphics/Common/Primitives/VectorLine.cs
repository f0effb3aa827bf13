/*
 * Line segment between two canvas-space endpoints, set only by the constructor and stroked by the
 * canvas with its paint.
 */
using System.Drawing;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives
{
    internal class VectorLine : VectorObject
    {
        public VectorLine(PointF start, PointF end)
        {
            Start = start;
            End = end;
        }

        public PointF End { get; private set; }

        public PointF Start { get; private set; }
    }
}
