// Stand-in for DevExpress.XtraTreeList.NodeEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
}
