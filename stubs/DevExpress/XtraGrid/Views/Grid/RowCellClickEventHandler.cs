// Stand-in for DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
}
