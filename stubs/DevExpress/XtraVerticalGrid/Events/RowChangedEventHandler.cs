// Stand-in for DevExpress.XtraVerticalGrid.Events.RowChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void RowChangedEventHandler(object sender, RowChangedEventArgs e);
}
