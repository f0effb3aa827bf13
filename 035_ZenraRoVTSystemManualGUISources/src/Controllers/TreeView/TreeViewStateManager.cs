using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView
{
    /// <summary>
    /// Keeps the expanded nodes and the focused node of the rack tree across a rebuild of its
    /// nodes: SaveState before, RestoreState after. Nodes are known by the names of their items.
    /// </summary>
    public class TreeViewStateManager
    {
        private readonly TreeList mTreeView;
        private readonly HashSet<string> mCollapsed = new HashSet<string>();
        private string mFocused;

        public TreeViewStateManager(TreeList treeView)
        {
            mTreeView = treeView;
        }

        /// <summary>
        /// Notes which nodes are collapsed and which node has the focus.
        /// </summary>
        public void SaveState()
        {
            mCollapsed.Clear();
            mFocused = null;
            if (mTreeView == null)
            {
                return;
            }
            foreach (TreeListNode node in AllNodes(mTreeView.Nodes))
            {
                if (node.HasChildren && !node.Expanded)
                {
                    mCollapsed.Add(GetKey(node));
                }
            }
            if (mTreeView.FocusedNode != null)
            {
                mFocused = GetKey(mTreeView.FocusedNode);
            }
        }

        /// <summary>
        /// Collapses the nodes that were collapsed and focuses the node that had the focus.
        /// </summary>
        public void RestoreState()
        {
            if (mTreeView == null)
            {
                return;
            }
            foreach (TreeListNode node in AllNodes(mTreeView.Nodes))
            {
                string key = GetKey(node);
                if (mCollapsed.Contains(key))
                {
                    node.Expanded = false;
                }
                if (mFocused != null && key == mFocused)
                {
                    mTreeView.FocusedNode = node;
                }
            }
        }

        private string GetKey(TreeListNode node)
        {
            ITreeListItem item = mTreeView.GetDataRecordByNode(node) as ITreeListItem;
            return item != null ? item.Name : node.TreeNode.Text;
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (TreeListNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }
    }
}
