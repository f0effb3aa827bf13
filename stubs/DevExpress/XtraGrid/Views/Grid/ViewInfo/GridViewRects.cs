// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewRects (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewRects
    {
        public int ColumnPanelWidth { get; set; }
        public int ColumnTotalWidth { get; set; }
        public System.Drawing.Rectangle EmptyRows { get; set; }
    }
}
