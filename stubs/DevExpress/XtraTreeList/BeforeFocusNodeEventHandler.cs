// Stand-in for DevExpress.XtraTreeList.BeforeFocusNodeEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
}
