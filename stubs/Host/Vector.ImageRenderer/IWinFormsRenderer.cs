// Stand-in for the maker's icon renderer interface (namespace Vector.ImageRenderer).
using System.Drawing;

namespace Vector.ImageRenderer
{
    /// <summary>
    /// Renders named icons as Windows Forms images.
    /// </summary>
    public interface IWinFormsRenderer
    {
        /// <summary>
        /// Renders the icon with the given key, e.g. "Copy_Icon16".
        /// </summary>
        Image RenderAsImage(string key);
    }
}
