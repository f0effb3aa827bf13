// Stand-in for DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}
