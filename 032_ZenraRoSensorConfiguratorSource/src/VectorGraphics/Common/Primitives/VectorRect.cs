/*
 * Rectangle given by two corners; the canvas normalises them with Min and Abs, so either corner
 * order works.
 */
using System.Drawing;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives
{
    internal class VectorRect : VectorObject
    {
        public VectorRect(PointF topLeft, PointF bottomRight)
        {
            TopLeft = topLeft;
            BottomRight = bottomRight;
        }

        public PointF BottomRight { get; private set; }

        public PointF TopLeft { get; private set; }
    }
}
