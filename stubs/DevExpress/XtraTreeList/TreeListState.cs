// Stand-in for DevExpress.XtraTreeList.TreeListState (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public enum TreeListState
    {
        Regular,
        Editing,
        NodePressed,
    }
}
