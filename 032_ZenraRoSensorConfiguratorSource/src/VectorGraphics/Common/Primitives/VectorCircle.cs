/*
 * A drawable circle given by a center point and a radius, both set in the constructor and
 * read-only afterwards.
 */
using System.Drawing;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives
{
    class VectorCircle : VectorObject
    {
        public VectorCircle(PointF center, float radius)
        {
            Center = center;
            Radius = radius;
        }

        public PointF Center { get; private set; }
        public float Radius { get; private set; }
    }
}
