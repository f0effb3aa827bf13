/*
 * A drawable path through a sequence of points; the constructor keeps the given sequence itself,
 * so later changes to it show through.
 */
using System.Collections.Generic;
using System.Drawing;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives
{
    class VectorPath : VectorObject
    {
        public VectorPath(IEnumerable<PointF> points)
        {
            Points = points;
        }

        public IEnumerable<PointF> Points { get; private set; }
    }
}
