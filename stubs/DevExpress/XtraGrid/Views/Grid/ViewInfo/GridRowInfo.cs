// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowInfo (third-party DevExpress): a shown row and its bounds.
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowInfo : ObjectInfoArgs
    {
        public GridRowInfo(int rowHandle, System.Drawing.Rectangle bounds)
        {
            RowHandle = rowHandle;
            Bounds = bounds;
        }

        public int RowHandle { get; }

        public virtual bool IsGroupRow => false;
    }
}
