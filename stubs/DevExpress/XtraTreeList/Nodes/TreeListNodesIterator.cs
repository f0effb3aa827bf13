// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNodesIterator (third-party DevExpress): runs an operation on every
// node of a TreeList, parents before children.
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodesIterator
    {
        private readonly TreeList mTreeList;

        public TreeListNodesIterator(TreeList treeList)
        {
            mTreeList = treeList;
        }

        public void DoOperation(TreeListOperation operation)
        {
            DoOperation(operation, mTreeList.Nodes);
        }

        private static void DoOperation(TreeListOperation operation, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                operation.Execute(node);
                DoOperation(operation, node.Nodes);
            }
        }
    }
}
