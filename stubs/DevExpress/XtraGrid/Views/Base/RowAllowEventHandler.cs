// Stand-in for DevExpress.XtraGrid.Views.Base.RowAllowEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
}
