// Stand-in for the host's utility (namespace JaldaNex.Miscellaneous): shortens a (qualified) name so that it fits a
// width in pixels; LeftToRight drops characters from the start and puts "..." in their place.
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Miscellaneous
{
    public static class QualifiedNameShortening
    {
        public static string ShortenQualifiedMessageName(string name, Graphics graphics, Font font, int width, ShorteningDirection direction)
        {
            return ShortenMessageName(name, graphics, font, width, direction);
        }

        public static string ShortenMessageName(string name, Graphics graphics, Font font, int width, ShorteningDirection direction)
        {
            if (string.IsNullOrEmpty(name) || TextRenderer.MeasureText(graphics, name, font).Width <= width)
            {
                return name;
            }
            for (int length = name.Length - 1; length > 0; length--)
            {
                string text = direction == ShorteningDirection.LeftToRight
                    ? "..." + name.Substring(name.Length - length)
                    : name.Substring(0, length) + "...";
                if (TextRenderer.MeasureText(graphics, text, font).Width <= width)
                {
                    return text;
                }
            }
            return "...";
        }
    }
}
