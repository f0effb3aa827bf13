/*
 * Captures and restores the view state of a DevExpress TreeList: expanded nodes, selected nodes,
 * the focused node and the top visible row. Nodes are identified by the value of their
 * KeyFieldName field, so the state can be re-applied after the nodes are rebuilt, as long as the
 * keys stay stable. SaveState reads the current tree into the fields. LoadState writes the fields
 * back inside a BeginUpdate/EndUpdate pair, and the overloads with arguments pass the same state
 * in or out.
 */
using System.Collections;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    public class VTreeListViewState
    {
        #region private nested classes
        /// <summary>
        /// A node operation that collects the key of every expanded node that has children. Leaves
        /// are skipped, and so are nodes of a disposed tree.
        /// </summary>
        private class OperationSaveExpanded : TreeListOperation
        {
            private readonly ArrayList al = new ArrayList();
            public override void Execute(TreeListNode node)
            {
                if (node.HasChildren && node.Expanded && !node.TreeList.IsDisposed)
                    al.Add(node.GetValue(node.TreeList.KeyFieldName));
            }

            public ArrayList Nodes { get { return al; } }
        }
        #endregion

        #region constructor
        public VTreeListViewState(TreeList treeList)
        {
            mTreeList = treeList;
            mExpanded = new ArrayList();
            mSelected = new ArrayList();
        }
        #endregion

        #region protected overridable methods
        /// <summary>
        /// Virtual, so a subclass can change how expanded nodes are found. The default walks every
        /// node through the TreeList's NodesIterator.
        /// </summary>
        protected virtual ArrayList GetExpanded()
        {
            OperationSaveExpanded op = new OperationSaveExpanded();
            mTreeList.NodesIterator.DoOperation(op);

            return op.Nodes;
        }

        /// <summary>
        /// Returns an empty list when the tree is disposed.
        /// </summary>
        protected virtual ArrayList GetSelected()
        {
            ArrayList al = new ArrayList();
            if (!mTreeList.IsDisposed)
            {
                foreach (TreeListNode node in mTreeList.Selection)
                    al.Add(node.GetValue(mTreeList.KeyFieldName));
            }

            return al;
        }

        protected object mFocused;
        protected int mTopIndex;
        #endregion

        #region public methods
        /// <summary>
        /// Resets only the focused key and the top index. The expanded and selected lists are kept,
        /// so IsTreeCollapsed is unaffected.
        /// </summary>
        public void Clear()
        {
            mFocused = null;
            mTopIndex = 0;
        }
        #endregion

        #region public properties
        /// <summary>
        /// True when the last save or load recorded no expanded node keys.
        /// </summary>
        public bool IsTreeCollapsed
        {
            get
            {
                return (mExpanded.Count == 0);
            }
        }
        #endregion

        #region public properties
        public TreeList TreeList
        {
            get { return mTreeList; }
            // Switching trees clears the focused key and the top index, because those belong to
            // the old tree.
            set 
            {
                mTreeList = value;
                Clear();
            }
        }
        #endregion

        #region Public Methods
        public void LoadState(ArrayList expanded, ArrayList selected, object focused, int topIndex)
        {
            mExpanded = expanded;
            mSelected = selected;
            mFocused = focused;
            mTopIndex = topIndex;

            LoadState();
        }
        #endregion

        #region public overridable methods
        /// <summary>
        /// Collapses everything first, so only the recorded nodes end up expanded. Keys that no
        /// longer match a node are skipped. The selection is cleared before it is rebuilt. The top
        /// index is set in the finally block after EndUpdate, so it is applied even if restoring
        /// throws.
        /// </summary>
        public virtual void LoadState()
        {
            mTreeList.BeginUpdate();
            try
            {
                mTreeList.CollapseAll();

                foreach (object key in mExpanded)
                {
                    TreeListNode expanded = mTreeList.FindNodeByKeyID(key);
                    if (expanded != null)
                        expanded.Expanded = true;
                }

                TreeListNode node = mTreeList.FindNodeByKeyID(mFocused);
                if (node != null)
                {
                    mTreeList.FocusedNode = node;
                    mTreeList.FocusedNode.Expanded = node.Expanded;
                }

                mTreeList.Selection.Clear();
                foreach (object key in mSelected)
                {
                    TreeListNode selected = mTreeList.FindNodeByKeyID(key);
                    if (selected != null)
                        mTreeList.Selection.Add(selected);
                }
            }
            finally
            {
                mTreeList.EndUpdate();
                mTreeList.TopVisibleNodeIndex = mTopIndex;
            }
        }

        /// <summary>
        /// Any exception is swallowed. In that case the fields assigned before the failure keep
        /// their new values and the rest keep their old ones.
        /// </summary>
        public virtual void SaveState()
        {
            try
            {
                mExpanded = this.GetExpanded();
                mSelected = this.GetSelected();
                // Without a focused node, Clear prevents a stale focus and scroll position from
                // being restored later.
                if (mTreeList.FocusedNode != null && !mTreeList.IsDisposed)
                {
                    mFocused = mTreeList.FocusedNode[mTreeList.KeyFieldName];
                    mTopIndex = mTreeList.TopVisibleNodeIndex;
                }
                else
                {
                    Clear();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs SaveState and hands out the internal lists themselves. Each SaveState assigns new
        /// lists, so later saves do not change the lists returned here.
        /// </summary>
        public void SaveState(out ArrayList expanded, out ArrayList selected, out object focused, out int topIndex)
        {
            SaveState();
            expanded = mExpanded;
            selected = mSelected;
            focused = mFocused;
            topIndex = mTopIndex;
        }
        #endregion

        #region protected attributes
        protected ArrayList mExpanded;
        protected ArrayList mSelected;
        protected TreeList mTreeList;
        #endregion
    }
}
