/*
 * Text label anchored at a point, with horizontal and vertical alignment relative to that point,
 * an optional font, and a pixel-size measurement used to decide whether the label fits.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives
{
    internal class VectorText : VectorObject
    {
        public enum Alignment
        {
            Near,
            Center,
            Far
        }

        public VectorText(PointF position, string text, Alignment hAlign = Alignment.Center, Alignment vAlign = Alignment.Center)
        {
            Position = position;
            Text = text;
            HAlign = hAlign;
            VAlign = vAlign;
        }

        public VectorFont Font { get; set; }

        public Alignment HAlign { get; private set; }

        public PointF Position { get; private set; }

        public string Text { get; set; }

        public Alignment VAlign { get; private set; }

        /// <summary>
        /// Measures with TextRenderer in the font's units, unscaled. Font must be set, because a
        /// null Font makes the InternalFont access throw; an empty Size is returned when the font
        /// has no underlying Font.
        /// </summary>
        public Size Measure()
        {
            if (Font.InternalFont == null)
            {
                return new Size();
            }
            return TextRenderer.MeasureText(Text, Font.InternalFont);
        }
    }
}
