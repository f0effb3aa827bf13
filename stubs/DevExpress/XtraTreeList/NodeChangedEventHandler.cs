// Stand-in for DevExpress.XtraTreeList.NodeChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);
}
