// Stand-in for DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
