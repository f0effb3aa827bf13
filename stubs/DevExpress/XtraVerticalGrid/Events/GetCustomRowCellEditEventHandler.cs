// Stand-in for DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);
}
