using System.Drawing;

namespace JaldaNex.IO.View.VectorGraphics.Common
{
    internal class VectorFont
    {
        /// <summary>
        /// The default font leaves Size at 0 and keeps the system font's own unit.
        /// </summary>
        public VectorFont()
        {
            InternalFont = SystemFonts.DefaultFont;
        }

        public VectorFont(float size)
        {
            Size = size;
            // The size is in pixels, so the text scales with the canvas transform like the other
            // shapes.
            InternalFont = new Font(SystemFonts.DefaultFont.FontFamily, size, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// The internal font properties that define the size
        /// </summary>
        public Font InternalFont { get; private set; }

        /// <summary>
        /// The size of the font
        /// </summary>
        public float Size { get; private set; }
    }
}
