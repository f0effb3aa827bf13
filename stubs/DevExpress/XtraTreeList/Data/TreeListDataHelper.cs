// Stand-in for DevExpress.XtraTreeList.Data.TreeListDataHelper (third-party DevExpress): what the data of a TreeList asks
// of the tree: its key and parent fields and new nodes.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Data
{
    public class TreeListDataHelper
    {
        private readonly TreeList mTreeList;

        public TreeListDataHelper(TreeList treeList)
        {
            mTreeList = treeList;
        }

        public string KeyFieldName => mTreeList.KeyFieldName;

        public string ParentFieldName => mTreeList.ParentFieldName;

        /// <summary>Adds the node of record nodeID under parentNode (null: a root node).</summary>
        public TreeListNode CreateNode(int nodeID, TreeListNode parentNode)
        {
            return mTreeList.CreateDataNode(nodeID, parentNode);
        }
    }
}
