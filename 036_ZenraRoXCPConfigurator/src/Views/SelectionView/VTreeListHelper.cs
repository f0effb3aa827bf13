using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    /// <summary>
    /// Finds tree nodes by the item they show.
    /// </summary>
    internal class VTreeListHelper
    {
        private static VTreeListHelper sInstance = new VTreeListHelper();

        public static VTreeListHelper Instance
        {
            get { return sInstance; }
        }

        /// <summary>
        /// The node whose data record is the given object, searched through all levels; null if none.
        /// </summary>
        public TreeListNode GetNodeByDataRecord(TreeList treeList, object dataRecord)
        {
            return Find(treeList, treeList.Nodes, dataRecord);
        }

        private TreeListNode Find(TreeList treeList, TreeListNodes nodes, object dataRecord)
        {
            foreach (TreeListNode node in nodes)
            {
                if (object.Equals(treeList.GetDataRecordByNode(node), dataRecord))
                {
                    return node;
                }
                TreeListNode child = Find(treeList, node.Nodes, dataRecord);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }
    }
}
