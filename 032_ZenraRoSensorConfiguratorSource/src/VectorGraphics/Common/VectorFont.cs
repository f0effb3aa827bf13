/*
 * Wraps a GDI+ font. The default constructor reuses the system default font and leaves Size at
 * zero; the sized one creates a pixel-unit font, so text scales with canvas units.
 */
using System.Drawing;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common
{
    internal class VectorFont
    {
        public VectorFont()
        {
            InternalFont = SystemFonts.DefaultFont;
        }

        public VectorFont(float size)
        {
            Size = size;
            InternalFont = new Font(SystemFonts.DefaultFont.FontFamily, size, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        public Font InternalFont { get; private set; }

        public float Size { get; private set; }
    }
}
