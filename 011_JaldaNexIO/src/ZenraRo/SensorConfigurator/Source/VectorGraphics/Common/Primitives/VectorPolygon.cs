using System.Collections.Generic;
using System.Drawing;
using JaldaNex.IO.View.VectorGraphics.Common;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives
{
    /// <summary>
    /// Representing an arbitrary (convex) polygon defined by a collection of vertices
    /// </summary>
    internal class VectorPolygon : VectorObject
    {
        /// <summary>
        /// Create a new polygon based on the given list of points
        /// </summary>
        public VectorPolygon(IEnumerable<PointF> points)
        {
            // The sequence is stored as given and read again on every repaint.
            Points = points;
        }

        /// <summary>
        /// The vertices of the represented polygon as an ordered collection
        /// </summary>
        public IEnumerable<PointF> Points { get; private set; }
    }
}
