// Stand-in for DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CellMergeEventHandler(object sender, CellMergeEventArgs e);
}
