// Stand-in for DevExpress.XtraTreeList.FocusedNodeChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
}
