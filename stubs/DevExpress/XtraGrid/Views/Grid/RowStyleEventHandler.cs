// Stand-in for DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
}
