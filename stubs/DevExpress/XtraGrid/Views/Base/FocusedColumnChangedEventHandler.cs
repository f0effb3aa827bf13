// Stand-in for DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
}
