// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
}
