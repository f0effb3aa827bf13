// Stand-in for DevExpress.XtraTreeList.Handler.TreeListControlState (third-party DevExpress): how a TreeList answers input
// in one state; a double click on a node opens or closes it.
namespace DevExpress.XtraTreeList.Handler
{
    public class TreeListControlState
    {
        public TreeListControlState(TreeListHandler handler)
        {
            Handler = handler;
        }

        public TreeListHandler Handler { get; }

        public virtual void DoubleClick(TreeListHitTest ht)
        {
            if (ht != null && ht.Node != null && ht.Node.HasChildren)
            {
                ht.Node.Expanded = !ht.Node.Expanded;
            }
        }
    }
}
