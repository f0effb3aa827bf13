// Stand-in for DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs (third-party DevExpress): what an editor painter draws.
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs : ObjectInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
        {
            ViewInfo = viewInfo;
            Cache = cache;
            Bounds = bounds;
        }

        public BaseEditViewInfo ViewInfo { get; }

        public DXPaintEventArgs PaintArgs { get; set; }
    }
}
