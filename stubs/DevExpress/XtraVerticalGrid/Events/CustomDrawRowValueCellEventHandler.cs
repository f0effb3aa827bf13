// Stand-in for DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventHandler (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void CustomDrawRowValueCellEventHandler(object sender, CustomDrawRowValueCellEventArgs e);
}
