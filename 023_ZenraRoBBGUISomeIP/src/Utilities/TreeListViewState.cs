using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZenraRo.BBGUI.SomeIP.Utilities
{
    /// <summary>
    /// Saves the state of TreeList for Refresh. TreeList not gets 
    /// updated on Run. For that we need to backup its stae and load the state back.
    /// </summary>
    internal class TreeListViewState
    {
        /// <summary>
        /// TreeList that we are monitoring.
        /// </summary>
        protected TreeList mTreeList;

        /// <summary>
        /// Stores paths of expanded nodes by ID. Used in the single GUI.
        /// </summary>
        protected List<ulong> mExpandedById;

        /// <summary>
        /// Stores paths of expanded nodes by Object. Used in the splitted GUI.
        /// </summary>
        protected ArrayList mExpandedByObject;

        /// <summary>
        /// Stores list of selected nodes.
        /// </summary>
        protected ArrayList mSelected;

        /// <summary>
        /// Stores focused node.
        /// </summary>
        protected object mFocused;

        /// <summary>
        /// Stores tree top index.
        /// </summary>
        protected int mTopIndex;

        /// <summary>
        /// Variable to determine what we save (nodes or objects) when we save expanded state. 
        /// </summary>
        protected bool mSaveExpandedNodesById;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="treeList">TreeList to save state.</param>
        /// <param name="saveExpandedNodesById">Defines wether it is a single or split GUI.
        /// Needed due to Entity-based design in the split GUI.</param>
        public TreeListViewState(TreeList treeList, bool saveExpandedNodesById = true)
        {
            mTreeList = treeList;
            mExpandedById = new List<ulong>();
            mSelected = new ArrayList();
            mSaveExpandedNodesById = saveExpandedNodesById;
        }

        /// <summary>
        /// Get list of expanded nodes paths.
        /// </summary>
        /// <returns>List of expanded nodes paths.</returns>
        protected virtual List<ulong> GetExpandedById()
        {
            OperationSaveExpandedById operation = new OperationSaveExpandedById();
            mTreeList.NodesIterator.DoOperation(operation);
            return operation.ExpandedPaths;
        }

        /// <summary>
        /// Get list of expanded nodes paths.
        /// </summary>
        /// <returns>List of expanded nodes paths.</returns>
        protected virtual ArrayList GetExpandedByObject()
        {
            OperationSaveExpandedByObject operation = new OperationSaveExpandedByObject();
            mTreeList.NodesIterator.DoOperation(operation);
            return operation.ExpandedPaths;
        }

        /// <summary>
        /// Gets list of Selected nodes.
        /// </summary>
        /// <returns>List of Selected nodes.</returns>
        protected virtual ArrayList GetSelected()
        {
            ArrayList res = new ArrayList();
            // A disposed tree yields an empty selection list.
            if (!mTreeList.IsDisposed)
            {
                foreach (TreeListNode n in mTreeList.Selection)
                {
                    // Key field values are kept instead of node objects because the rebuild
                    // creates new nodes. LoadState looks them up again by key.
                    res.Add(n.GetValue(mTreeList.KeyFieldName));
                }
            }
            return res;
        }

        /// <summary>
        /// Clears all saved properties.
        /// </summary>
        public void Clear()
        {
            // Only focus and scroll position are reset. The saved expansion and selection lists
            // are kept.
            mFocused = null;
            mTopIndex = 0;
        }

        public bool IsTreeCollapsed
        {
            get
            {
                // Only the by-ID list is checked. In object mode it stays empty, so this is always
                // true there.
                return mExpandedById.Count == 0;
            }
        }
        
        /// <summary>
        /// Loads the saved state of the TreeList.
        /// </summary>
        public virtual void LoadState()
        {
            try
            {
                // Everything is collapsed first so that only the saved paths end up expanded;
                // branches the rebuild left open would otherwise stay open.
                mTreeList.CollapseAll();


                // Expansion failures are swallowed here on their own so that selection, focus and
                // scroll position are still restored.
                try
                {
                    if (mSaveExpandedNodesById)
                    {
                        OperationLoadExpandedById operation = new OperationLoadExpandedById(mExpandedById);
                        mTreeList.NodesIterator.DoOperation(operation);
                    }
                    else
                    {
                        OperationLoadExpandedByObject operation = new OperationLoadExpandedByObject(mExpandedByObject);
                        mTreeList.NodesIterator.DoOperation(operation);
                    }
                }
                catch (Exception) { }

                mTreeList.Selection.Clear();


                // Keys whose nodes no longer exist after the rebuild are skipped, so the selection
                // may shrink.
                foreach (var key in mSelected)
                {
                    TreeListNode treeListNode = mTreeList.FindNodeByKeyID(key);
                    if (treeListNode != null)
                    {
                        mTreeList.Selection.Add(treeListNode);
                    }
                }
                TreeListNode oldNode = mTreeList.FindNodeByKeyID(mFocused);
                mTreeList.FocusedNode = oldNode;
                if (mTreeList.FocusedNode != null && oldNode != null)
                {
                    mTreeList.FocusedNode.Expanded = oldNode.Expanded;
                }
            }
            finally
            {
                // The scroll position is restored even when the steps above throw. After a
                // SaveState with no focused node it is 0, the top of the tree.
                mTreeList.TopVisibleNodeIndex = mTopIndex;
            }

        }


        /// <summary>
        /// Saves the state of the TreeList.
        /// </summary>
        public virtual void SaveState()
        {
            try
            {
                if(mSaveExpandedNodesById)
                {
                    mExpandedById = GetExpandedById();
                }
                else
                {
                    mExpandedByObject = GetExpandedByObject();
                }

                mSelected = GetSelected();
                // Focus and top index are recorded only while a node is focused. Otherwise both
                // are reset, and the next load focuses no saved node and scrolls to index 0.
                if ((mTreeList.FocusedNode != null) && (!mTreeList.IsDisposed))
                {
                    mFocused = mTreeList.FocusedNode[mTreeList.KeyFieldName];
                    mTopIndex = mTreeList.TopVisibleNodeIndex;
                }
                else
                {
                    Clear();
                }
            }
            //This catch is for situations when user switches the organization quickly and organization update and view save are performed at the same time.
            //Exception is System.InvalidOperationException do to the fact that TreeList colection is modified while reading.
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Retrieves or Sets TreeList
        /// </summary>
        public TreeList TreeList{
            get { return mTreeList; }
            set 
            { 
                mTreeList = value;
                // Focus and scroll position saved from the previous tree are dropped, but the
                // expansion and selection lists carry over.
                this.Clear();
            }
        }
    }
}
