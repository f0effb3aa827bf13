// Stand-in for DevExpress.XtraTreeList.TreeListMultiSelection (third-party DevExpress): the selected nodes of a TreeList.
using System.Collections;
using System.Collections.Generic;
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
            mNodes.Remove(node);
        }

        public void Clear()
        {
            mNodes.Clear();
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
            mNodes.Clear();
            Add(node);
        }
    }
}
