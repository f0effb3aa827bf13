// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler (third-party DevExpress) (namespace DevExpress.XtraGrid.Views.Base).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
}
