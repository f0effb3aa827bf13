// Stand-in for DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventHandler (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void CustomDrawRowHeaderCellEventHandler(object sender, CustomDrawRowHeaderCellEventArgs e);
}
