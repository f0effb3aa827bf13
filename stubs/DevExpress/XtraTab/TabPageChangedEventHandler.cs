// Stand-in for DevExpress.XtraTab.TabPageChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}
