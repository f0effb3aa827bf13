// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNodes (third-party DevExpress): the child nodes of a node or the
// root nodes of a TreeList; each node is shown by a TreeNode of the TreeView the TreeList is.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> mNodes = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public int Count => mNodes.Count;
        public TreeListNode this[int index] => mNodes[index];
        public TreeListNode FirstNode => mNodes.Count > 0 ? mNodes[0] : null;
        public TreeListNode LastNode => mNodes.Count > 0 ? mNodes[mNodes.Count - 1] : null;

        public TreeListNode Add(object[] values)
        {
            var node = new TreeListNode(TreeList, ParentNode, values);
            mNodes.Add(node);
            OwnerTreeNodes.Add(node.TreeNode);
            return node;
        }

        public void Remove(TreeListNode node)
        {
            if (mNodes.Remove(node))
            {
                node.TreeNode.Remove();
                Deselect(node);
            }
        }

        public void Clear()
        {
            mNodes.ForEach(Deselect);
            mNodes.Clear();
            OwnerTreeNodes.Clear();
        }

        public int IndexOf(TreeListNode node)
        {
            return mNodes.IndexOf(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return mNodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>Takes a removed node and its children out of the tree list's selection.</summary>
        private static void Deselect(TreeListNode node)
        {
            node.Selected = false;
            foreach (TreeListNode child in node.Nodes)
            {
                Deselect(child);
            }
        }

        /// <summary>
        /// This stub's TreeList is a WinForms TreeView, so root nodes go into its Nodes;
        /// DevExpress's TreeList is not a TreeView.
        /// </summary>
        private TreeNodeCollection OwnerTreeNodes => ParentNode != null ? ParentNode.TreeNode.Nodes : ((TreeView)TreeList).Nodes;

        internal void Add(TreeListNode node)
        {
            mNodes.Add(node);
            if (ParentNode != null && TreeListNode.IsPlaceholder(ParentNode.TreeNode.Nodes.Count == 1 ? ParentNode.TreeNode.Nodes[0] : null))
            {
                ParentNode.TreeNode.Nodes.Clear();
            }
            OwnerTreeNodes.Add(node.TreeNode);
        }

        /// <summary>
        /// Shows or hides the node's TreeNode after its Visible changed, keeping the node order.
        /// </summary>
        internal void UpdateVisibility(TreeListNode node)
        {
            // This stub takes a hidden node's TreeNode out of the TreeView and puts it back at its
            // place among the shown siblings; DevExpress's TreeList has no TreeNodes to move.
            bool shown = node.TreeNode.TreeView != null;
            if (node.Visible && !shown)
            {
                int position = mNodes.TakeWhile(n => n != node).Count(n => n.Visible && n.TreeNode.TreeView != null);
                OwnerTreeNodes.Insert(position, node.TreeNode);
            }
            else if (!node.Visible && shown)
            {
                node.TreeNode.Remove();
            }
        }
    
        /// <summary>Sorts these nodes and, level by level, their children.</summary>
        internal void Sort(System.Comparison<TreeListNode> comparison)
        {
            var sorted = new List<TreeListNode>(mNodes);
            sorted.Sort(comparison);
            mNodes.Clear();
            mNodes.AddRange(sorted);
            OwnerTreeNodes.Clear();
            foreach (TreeListNode node in mNodes)
            {
                OwnerTreeNodes.Add(node.TreeNode);
                node.Nodes.Sort(comparison);
            }
        }
    }
}
