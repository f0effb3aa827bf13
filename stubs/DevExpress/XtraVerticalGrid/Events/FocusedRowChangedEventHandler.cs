// Stand-in for DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}
