// Stand-in for DevExpress.XtraTreeList.TreeListMultiSelection (third-party DevExpress): the selected nodes of a TreeList.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> mNodes = new List<TreeListNode>();

        public int Count => mNodes.Count;
        public TreeListNode this[int index] => mNodes[index];

        public bool Contains(TreeListNode node)
        {
            return mNodes.Contains(node);
        }

        public void Add(TreeListNode node)
        {
            if (node != null && !mNodes.Contains(node))
            {
                mNodes.Add(node);
                Highlight(node, true);
            }
        }

        public void Add(IEnumerable<TreeListNode> nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                Add(node);
            }
        }

        public void Remove(TreeListNode node)
        {
            if (mNodes.Remove(node))
            {
                Highlight(node, false);
            }
        }

        public void Clear()
        {
            foreach (TreeListNode node in mNodes)
            {
                Highlight(node, false);
            }
            mNodes.Clear();
        }

        /// <summary>Draws a node of the selection on the highlight colour (the TreeView itself highlights only its focused node).</summary>
        private static void Highlight(TreeListNode node, bool selected)
        {
            // In this stub, a selected node shows only through the back colour of its WinForms
            // tree node, and Color.Empty gives the tree's own colour back. DevExpress's TreeList
            // paints its selected rows itself.
            node.TreeNode.BackColor = selected ? SystemColors.Highlight : Color.Empty;
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return mNodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    
        /// <summary>Makes the given nodes the selection.</summary>
        public void Set(IEnumerable<TreeListNode> nodes)
        {
            Clear();
            Add(nodes);
            Changed?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>Raised when Set replaced the selection.</summary>
        public event System.EventHandler Changed;

        /// <summary>Selects this node only.</summary>
        public void Set(TreeListNode node)
        {
            Clear();
            Add(node);
        }
    }
}
