// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
}
