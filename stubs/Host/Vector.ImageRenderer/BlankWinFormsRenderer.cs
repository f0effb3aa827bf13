// Stand-in for the maker's icon renderer (namespace Vector.ImageRenderer): the icons are not here, so each key gives a
// blank transparent image of the size its suffix names (..._Icon16 -> 16x16, ..._Icon32 -> 32x32).
using System.Drawing;
using System.Text.RegularExpressions;

namespace Vector.ImageRenderer
{
    /// <summary>
    /// Renders every key as a blank placeholder image.
    /// </summary>
    public class BlankWinFormsRenderer : IWinFormsRenderer
    {
        /// <inheritdoc />
        public Image RenderAsImage(string key)
        {
            Match match = Regex.Match(key ?? "", @"(\d+)$");
            int size = match.Success ? int.Parse(match.Groups[1].Value) : 16;
            if (size <= 0 || size > 256)
            {
                size = 16;
            }
            return new Bitmap(size, size);
        }
    }
}
