using System.Drawing;
using JaldaNex.IO.View.VectorGraphics.Common;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives
{
    /// <summary>
    /// Representing an axis aligned rectangle
    /// </summary>
    internal class VectorRect : VectorObject
    {
        /// <summary>
        /// Creates a new rectangle using the top-left and bottom-right corners
        /// </summary>
        public VectorRect(PointF topLeft, PointF bottomRight)
        {
            // The corners may be passed in any order; the canvas takes the min and abs of the
            // coordinates.
            TopLeft = topLeft;
            BottomRight = bottomRight;
        }

        /// <summary>
        /// The bottom-right corner of the rectangle
        /// </summary>
        public PointF BottomRight { get; private set; }

        /// <summary>
        /// The top-left corner of the rectangle
        /// </summary>
        public PointF TopLeft { get; private set; }
    }
}
