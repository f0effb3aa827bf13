// Stand-in for DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
}
