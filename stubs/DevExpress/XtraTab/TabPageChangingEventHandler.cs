// Stand-in for DevExpress.XtraTab.TabPageChangingEventHandler (third-party DevExpress).
namespace DevExpress.XtraTab
{
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
}
