// Stand-in for the maker's icon rendering utility (namespace Vector.ImageRenderer): prepares a renderer that turns an
// icon key such as "Favorite_Icon16" into an image.
namespace Vector.ImageRenderer
{
    /// <summary>
    /// Entry point of the icon renderer.
    /// </summary>
    public static class RendererHelper
    {
        /// <summary>
        /// Prepares the rendering environment; the stand-in needs nothing.
        /// </summary>
        public static void PrepareEnvironment()
        {
        }

        /// <summary>
        /// Returns a renderer for Windows Forms images.
        /// </summary>
        public static IWinFormsRenderer PrepareWinFormsRenderer()
        {
            return new BlankWinFormsRenderer();
        }
    }
}
