// Stand-in for DevExpress.Utils.ToolTipControllerCustomDrawEventArgs (third-party DevExpress).
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipControllerCustomDrawEventArgs : EventArgs
    {
        public ToolTipControllerCustomDrawEventArgs(GraphicsCache cache, ToolTipControllerShowEventArgs showInfo, Rectangle bounds)
        {
            Cache = cache;
            ShowInfo = showInfo;
            Bounds = bounds;
        }

        public GraphicsCache Cache { get; }
        public ToolTipControllerShowEventArgs ShowInfo { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
    }
}
