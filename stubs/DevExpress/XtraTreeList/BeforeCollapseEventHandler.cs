// Stand-in for DevExpress.XtraTreeList.BeforeCollapseEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);
}
