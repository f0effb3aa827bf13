// Stand-in for DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
}
