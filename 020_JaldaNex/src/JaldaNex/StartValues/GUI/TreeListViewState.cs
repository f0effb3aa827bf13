/*
 * Captures a tree's view state and later reapplies it: the collapsed parent nodes, the selected
 * rows, the focused row and column, and how far the focused row sits below the top visible row.
 * Rows are remembered by the value in the tree's key field rather than as node objects. LoadState
 * looks each row up by that key, so the state can be reapplied after the nodes are rebuilt.
 * SaveState has to run before LoadState, and keys with no matching node are skipped.
 */
using System;
using System.Collections;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace JaldaNex.StartValues.GUI
{
    public class TreeListViewState
    {
        /// <summary>
        /// NodesIterator.DoOperation runs this on every node; it collects the key of each node that
        /// has children and is collapsed, and never records leaf nodes.
        /// </summary>
        private class OperationSaveCollapsed : TreeListOperation
        {
            System.Collections.ArrayList al = new ArrayList();

            public override void Execute(TreeListNode node)
            {
                if (node.HasChildren && !node.Expanded)
                {
                    String KeyFieldName = node.TreeList.KeyFieldName;
                    Object keyID = node.GetValue(KeyFieldName);
                    al.Add(keyID);
                }
            }

            public System.Collections.ArrayList Nodes
            {
                get { return al; }
            }
        }

        private TreeList mTreeList;
        private ArrayList mCollapsed;
        private ArrayList mSelected;
        private Object mFocusedColumn;
        private Object mFocused;
        /// <summary>
        /// Number of rows between the top visible row and the focused row at save time; e.g. a
        /// focused row at visible index 12 with the top row at 8 gives 4.
        /// </summary>
        private Int32 mTopIndex;

        public TreeListViewState()
            :this(null)
        {
        }

        /// <summary>
        /// The tree may be null here and assigned later through TreeList; SaveState and LoadState
        /// need it set.
        /// </summary>
        public TreeListViewState(TreeList treeList)
        {
            mTreeList = treeList;
            mCollapsed = new ArrayList();
            mSelected = new ArrayList();
        }

        public void Clear()
        {
            mCollapsed.Clear();
            mSelected.Clear();
            mFocused = null;
            mFocusedColumn = null;
            mTopIndex = 0;
        }

        private ArrayList GetCollapsed()
        {
            OperationSaveCollapsed dc = new OperationSaveCollapsed();
            TreeList.NodesIterator.DoOperation(dc);
            return dc.Nodes;
        }

        private ArrayList GetSelected()
        {
            ArrayList l = new ArrayList();
            foreach(TreeListNode n in TreeList.Selection)
            {
                Object id = n.GetValue(TreeList.KeyFieldName);
                l.Add(id);
            }
            return l;
        }

        public void LoadState()
        {
            TreeList.BeginUpdate();
            try
            {
                // Expanding everything first means any parent not listed as collapsed ends up
                // expanded.
                TreeList.ExpandAll();
                foreach(Object id in mCollapsed)
                {
                    TreeListNode n = TreeList.FindNodeByKeyID(id);
                    if (n != null)
                    {
                        n.Expanded = false;
                    }
                }

                TreeList.FocusedNode = TreeList.FindNodeByKeyID(mFocused);
                // The column is held as the object itself, not as a key; a value that is not a
                // TreeListColumn restores as null.
                TreeList.FocusedColumn = mFocusedColumn as TreeListColumn;
                TreeList.Selection.Clear();

                foreach (Object id in mSelected)
                {
                    TreeListNode n = TreeList.FindNodeByKeyID(id);
                    if (n != null)
                    {
                        TreeList.Selection.Add(n);
                    }
                }
            }
            finally
            {
                TreeList.EndUpdate();
                if (TreeList.FocusedNode != null)
                {
                    // Runs after EndUpdate, once the restored expansion is in place, so the
                    // focused row keeps its saved offset; e.g. with an offset of 4 and the focused
                    // row now at index 20, row 16 becomes the top row.
                    TreeList.TopVisibleNodeIndex = TreeList.GetVisibleIndexByNode(TreeList.FocusedNode) - mTopIndex;
                }
            }
        }

        public void SaveState()
        {
            // Without a focused row there is nothing to measure the scroll offset from, so all
            // saved state is dropped instead.
            if (TreeList.FocusedNode != null)
            {
                mCollapsed = GetCollapsed();
                mSelected = GetSelected();
                mFocused = TreeList.FocusedNode[TreeList.KeyFieldName];
                mFocusedColumn = TreeList.FocusedColumn;
                mTopIndex = TreeList.GetVisibleIndexByNode(TreeList.FocusedNode) - TreeList.TopVisibleNodeIndex;
            } 
            else
            {
                Clear();
            }

        }

        public TreeList TreeList
        {
            get
            {
                return mTreeList;
            }
            set
            {
                // Saved state belongs to the previous tree, so every assignment clears it.
                mTreeList = value;
                Clear();
            }
        }
    }
}
