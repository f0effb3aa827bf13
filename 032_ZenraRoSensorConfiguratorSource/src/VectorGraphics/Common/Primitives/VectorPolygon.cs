/*
 * Vertices of a closed polygon, kept as the given sequence and enumerated again on every redraw.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives
{
    internal class VectorPolygon : VectorObject
    {
        public VectorPolygon(IEnumerable<PointF> points)
        {
            Points = points;
        }

        public IEnumerable<PointF> Points { get; private set; }
    }
}
