using System;
using System.Collections;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// Keeps expansion, focus and scroll position of a TreeList across a reload, keyed by the
    /// KeyFieldName values.
    /// </summary>
    public class TreeListViewState
    {
        private ArrayList mExpanded;
        private ArrayList mSelected;
        private int mFocused;
        private int mTopIndex;
        private int mTopVisibleNodeIndex;
        private TreeList mTreeList;

        public TreeListViewState(TreeList treeList)
        {
            mTreeList = treeList;

            mExpanded = new ArrayList();
            mSelected = new ArrayList();
        }

        public void Clear()
        {
            mExpanded.Clear();
            mSelected.Clear();
            mFocused = 0;
            mTopIndex = 0;

            HasData = false;
        }

        /// <summary>
        ///     true if at least one save operation has been executed, meaning the instance contains data which can be used to
        ///     restore state to a 'TreeList'
        /// </summary>
        public bool HasData { get; private set; }

        // Creates a collection of currently expanded nodes.
        private ArrayList GetExpanded()
        {
            var operation = new OperationSaveExpanded();
            TreeList.NodesIterator.DoOperation(operation);

            return operation.Nodes;
        }

        // Creates a collection of currently selected nodes.
        private ArrayList GetSelected()
        {
            var nodes = new ArrayList();

            foreach (TreeListNode node in TreeList.Selection)
            {
                // Key values are stored rather than nodes, because nodes are recreated when the
                // data source is rebuilt.
                nodes.Add(node.GetValue(TreeList.KeyFieldName));
            }

            return nodes;
        }

        // Restores the nodes' expanded state using the collection
        public void LoadState()
        {
            TreeList.BeginUpdate();

            try
            {
                // Collapsing first makes the result match the saved set exactly, instead of adding
                // to whatever is expanded now.
                TreeList.CollapseAll();

                foreach (object val in mExpanded)
                {
                    TreeListNode node = TreeList.FindNodeByKeyID(val);

                    if (node != null)
                    {
                        node.Expanded = true;
                    }
                }

                // The focus index is clamped to the last visible row in case the tree now has
                // fewer rows; with no rows the index becomes -1.
                TreeList.FocusedNode = TreeList.GetNodeByVisibleIndex(Math.Min(mFocused, TreeList.VisibleNodesCount - 1));
            }
            finally
            {
                TreeList.EndUpdate();

                // SPR47415 - scroll to last position (ShowNode/EnsureVisible/FocusedNode seems to have no effect)
                TreeList.TopVisibleNodeIndex = TreeList.GetVisibleIndexByNode(TreeList.FocusedNode) - mTopIndex;
            }
        }

        // Saves the current state of the TreeList
        public void SaveState()
        {
            // Without a focused node there is no anchor for the scroll offset, so the saved state
            // is discarded.
            if (TreeList.FocusedNode != null)
            {
                mExpanded = GetExpanded();
                mSelected = GetSelected();
                mFocused = TreeList.GetVisibleIndexByNode(TreeList.FocusedNode);
                mTopIndex = TreeList.GetVisibleIndexByNode(TreeList.FocusedNode) - TreeList.TopVisibleNodeIndex;

                HasData = true;
            }
            else
            {
                Clear();
            }
        }

        // Saves the current top visible row in the 'TreeList'
        public void SaveTopVisibleNodeIndex()
        {
            mTopVisibleNodeIndex = TreeList.TopVisibleNodeIndex;
        }

        // Loads the 'TreeList' to a previously saved state
        public void LoadTopVisibleNodeIndex()
        {
            TreeList.TopVisibleNodeIndex = mTopVisibleNodeIndex;
        }

        public TreeList TreeList
        {
            get { return mTreeList; }
            set
            {
                mTreeList = value;
                // Saved keys belong to the previous tree, so changing the tree discards them.
                Clear();
            }
        }

        // Collects the key values of all expanded nodes that have children
        private class OperationSaveExpanded : TreeListOperation
        {
            private readonly ArrayList mAl = new ArrayList();

            public ArrayList Nodes
            {
                get { return mAl; }
            }

            public override void Execute(TreeListNode node)
            {
                // Leaf nodes are skipped because expanding them has no visible effect.
                if (node.HasChildren && node.Expanded)
                {
                    mAl.Add(node.GetValue(node.TreeList.KeyFieldName));
                }
            }
        }
    }
}
