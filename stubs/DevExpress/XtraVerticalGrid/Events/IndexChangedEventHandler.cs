// Stand-in for DevExpress.XtraVerticalGrid.Events.IndexChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void IndexChangedEventHandler(object sender, IndexChangedEventArgs e);
}
