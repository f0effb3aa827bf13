// Stand-in for DevExpress.XtraTreeList.DragNodesMode (third-party DevExpress): which nodes a drag takes.
namespace DevExpress.XtraTreeList
{
    public enum DragNodesMode
    {
        None,
        Single,
        Multiple
    }
}
