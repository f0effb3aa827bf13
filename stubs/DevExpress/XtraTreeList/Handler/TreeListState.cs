// Stand-in for DevExpress.XtraTreeList.Handler.TreeListState (third-party DevExpress): the input states of a TreeList.
namespace DevExpress.XtraTreeList.Handler
{
    public enum TreeListState
    {
        Regular,
        Editing,
        NodePressed,
    }
}
