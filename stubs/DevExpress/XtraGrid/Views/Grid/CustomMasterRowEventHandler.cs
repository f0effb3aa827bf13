// Stand-in for DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler (third-party DevExpress) (namespace DevExpress.XtraGrid.Views.Grid).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);
}
