// Stand-in for DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation (third-party DevExpress): an action done on
// every node by TreeListNodesIterator.
namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        public virtual bool CanContinueIteration(TreeListNode node)
        {
            return true;
        }

        public virtual bool NeedsVisitChildren(TreeListNode node)
        {
            return true;
        }
    }
}
