// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowInfo (third-party DevExpress): a shown row and its bounds.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowInfo
    {
        public GridRowInfo(int rowHandle, Rectangle bounds)
        {
            RowHandle = rowHandle;
            Bounds = bounds;
        }

        public int RowHandle { get; }

        public Rectangle Bounds { get; }
    }
}
