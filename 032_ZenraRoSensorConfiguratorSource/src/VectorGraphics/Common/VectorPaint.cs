/*
 * Style for vector objects: HasBorder and HasFill turn stroke and fill on or off for shapes,
 * BorderColor and BorderWidth feed the pens, and FillColor feeds the brushes for fills and text. A
 * new instance draws no border or fill for shapes but keeps black colours and a width of 1.
 */
using System.Drawing;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common
{
    public class VectorPaint
    {
        public VectorPaint()
        {
            HasBorder = false;
            HasFill = false;
            BorderColor = FillColor = Color.Black;
            BorderWidth = 1f;
        }

        public Color BorderColor { get; set; }

        public float BorderWidth { get; set; }

        public Color FillColor { get; set; }

        public bool HasBorder { get; set; }

        public bool HasFill { get; set; }

        /// <summary>
        /// Only lines honour this; rectangles, circles, polygons and paths ignore it.
        /// </summary>
        public bool IsDashed { get; set; }

        /// <summary>
        /// Fill without outline; BorderColor stays black but is not used for shapes.
        /// </summary>
        public static VectorPaint CreateFillPaint(Color fillColor)
        {
            return new VectorPaint
            {
                HasFill = true,
                FillColor = fillColor
            };
        }

        /// <summary>
        /// Outline and fill together; on shapes the fill is drawn after the outline and covers its
        /// inner half.
        /// </summary>
        public static VectorPaint CreateFilledStrokePaint(Color fillColor, Color strokeColor, float borderWidth)
        {
            return new VectorPaint
            {
                HasFill = true,
                HasBorder = true,
                BorderColor = strokeColor,
                FillColor = fillColor,
                BorderWidth = borderWidth
            };
        }

        /// <summary>
        /// Outline only; this is also the paint that lines and text get when none is set, and for
        /// text its FillColor stays black.
        /// </summary>
        public static VectorPaint CreateStrokePaint(Color strokeColor, float borderWidth)
        {
            return new VectorPaint
            {
                HasBorder = true,
                BorderColor = strokeColor,
                BorderWidth = borderWidth
            };
        }
    }
}
