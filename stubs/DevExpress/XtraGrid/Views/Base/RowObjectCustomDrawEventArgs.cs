// Stand-in for DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs (third-party DevExpress) (namespace DevExpress.XtraGrid.Views.Base).
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowObjectCustomDrawEventArgs : System.EventArgs
    {
        public RowObjectCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int rowHandle, object info)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowHandle = rowHandle;
            Info = info;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public int RowHandle { get; }
        public object Info { get; }
        public bool Handled { get; set; }
    }
}
