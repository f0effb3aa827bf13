// Stand-in for DevExpress.Utils.Drawing.GraphicsInfo (third-party DevExpress): a shared measuring Graphics.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsInfo
    {
        private static readonly Bitmap sBitmap = new Bitmap(1, 1);

        public static GraphicsInfo Default { get; } = new GraphicsInfo();

        public Graphics Graphics { get; private set; }

        public GraphicsCache Cache { get; private set; }

        public Graphics AddGraphics(Graphics graphics)
        {
            Graphics = graphics ?? Graphics.FromImage(sBitmap);
            Cache = new GraphicsCache(Graphics);
            return Graphics;
        }

        public Graphics AddGraphics(Graphics graphics, object unused)
        {
            return AddGraphics(graphics);
        }

        /// <summary>
        /// Releases at once, whereas DevExpress counts nested AddGraphics calls before releasing.
        /// </summary>
        public void ReleaseGraphics()
        {
            Cache = null;
            Graphics = null;
        }
    }
}
