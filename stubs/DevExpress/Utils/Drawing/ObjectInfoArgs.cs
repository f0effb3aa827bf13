// Stand-in for DevExpress.Utils.Drawing.ObjectInfoArgs (third-party DevExpress): what a painter draws.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs
    {
        public ObjectState State { get; set; }
        public Rectangle Bounds { get; set; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
    }
}
