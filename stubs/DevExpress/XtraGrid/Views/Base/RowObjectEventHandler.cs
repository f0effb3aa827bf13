// Stand-in for DevExpress.XtraGrid.Views.Base.RowObjectEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
}
