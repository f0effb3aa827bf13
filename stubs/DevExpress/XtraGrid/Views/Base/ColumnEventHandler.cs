// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
}
