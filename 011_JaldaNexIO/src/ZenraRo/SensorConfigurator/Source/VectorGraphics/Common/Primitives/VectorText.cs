using System.Drawing;
using System.Windows.Forms;
using JaldaNex.IO.View.VectorGraphics.Common;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives
{
    /// <summary>
    /// Representing a text string that is drawn with a given position, font and paint
    /// </summary>
    internal class VectorText : VectorObject
    {
        /// <summary>
        /// The alignment offset of the string
        /// </summary>
        public enum Alignment
        {
            Near,
            Center,
            Far
        }

        /// <summary>
        /// Create a new vector text
        /// </summary>
        /// <param name="position">The position to draw the label at</param>
        /// <param name="text">The text to draw</param>
        /// <param name="hAlign">The horizontal alignment of the label</param>
        /// <param name="vAlign">The vertical alignment of the label</param>
        public VectorText(PointF position, string text, Alignment hAlign = Alignment.Center, Alignment vAlign = Alignment.Center)
        {
            Position = position;
            Text = text;
            HAlign = hAlign;
            VAlign = vAlign;
        }

        /// <summary>
        /// The font to use when drawing the text label
        /// </summary>
        public VectorFont Font { get; set; }

        /// <summary>
        /// The horizontal alignment of the text label
        /// </summary>
        public Alignment HAlign { get; private set; }

        /// <summary>
        /// The position to draw the text label at
        /// </summary>
        public PointF Position { get; private set; }

        /// <summary>
        /// The text of the label
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// The vertical alignment of the label
        /// </summary>
        public Alignment VAlign { get; private set; }

        /// <summary>
        /// Measure the size of this string using its underlying font
        /// </summary>
        public Size Measure()
        {
            // Font is null until set, and this line throws then; the canvas uses a default font in
            // that case but this method does not.
            if (Font.InternalFont == null)
            {
                return new Size();
            }

            // get size from internal font
            return TextRenderer.MeasureText(Text, Font.InternalFont);
        }
    }
}
