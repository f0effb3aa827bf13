using System.Drawing;

namespace JaldaNex.IO.View.VectorGraphics.Common
{
    /// <summary>
    /// Represents the paint of a VectorObject, i.e. how to fill and stroke the borders of a shape
    /// </summary>
    public class VectorPaint
    {
        public VectorPaint()
        {
            HasBorder = false;
            HasFill = false;

            // The colors are set even when they are not drawn, so turning HasBorder or HasFill on
            // later shows black.
            BorderColor = FillColor = Color.Black;
            BorderWidth = 1.0f;
        }

        /// <summary>
        /// The color of the border in ARGB format
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// The width of the border in px
        /// </summary>
        public float BorderWidth { get; set; }

        /// <summary>
        /// The fill color of the shape in ARGB format
        /// </summary>
        public Color FillColor { get; set; }

        /// <summary>
        /// If set to true, will stroke the border of the VectorObject
        /// </summary>
        public bool HasBorder { get; set; }

        /// <summary>
        /// If set to true, will fill the interiour of the VectorObject
        /// </summary>
        public bool HasFill { get; set; }

        /// <summary>
        /// Whether or not the stroke of this object is dashed
        /// </summary>
        public bool IsDashed { get; set; }

        /// <summary>
        /// Creates a simple VectorPaint with the given fill color. Will fill, but
        /// not stroke the underlying primitive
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
        /// Creates a simple VectorPaint with the given fill and stroke color and border width.
        /// Will fill and stroke the underlying primitive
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
        /// Creates a simple VectorPaint with the given stroke color and border width.
        /// Will stroke, but not fill the underlying primitive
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
