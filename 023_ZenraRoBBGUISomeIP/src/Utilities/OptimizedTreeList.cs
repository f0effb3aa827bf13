/*
 * Extends the DevExpress tree list in three ways: a data layer that builds parent–child nodes in
 * one pass over a bound list, a comparer that orders nodes by display name, and helpers that save
 * and restore view state while holding back selection-change handling. CreateData picks the
 * optimized list data whenever a currency manager is present. CreateNodesComparer installs the
 * name comparer, which reads records back through GetDataRecordByNode. Callers pair SaveState
 * before changing the content with LoadState afterwards, and LoadState applies the saved state
 * once and then raises a single selection change.
 */
namespace ZenraRo.BBGUI.SomeIP.Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Data;
    using DevExpress.XtraTreeList.Nodes;

    public class OptimizedTreeList : TreeList
    {
        /// <summary>
        /// Holds the state prior to an treelist update.
        /// </summary>
        private TreeListViewState mTreeState;

        /// <summary>
        /// If <c>true</c> calls to <see cref="TreeList.OnSelectionChanged"/> will be ignored.
        /// </summary>
        private bool mLockSelectionChanged;

        /// <summary>
        /// Locks calls to the <see cref="TreeList.OnSelectionChanged"/> method until
        /// <see cref="UnlockSelectionChanged"/> is invoked.
        /// </summary>
        public void LockSelectionChanged()
        {
            mLockSelectionChanged = true;
        }

        /// <summary>
        /// Disables the lock for selection changed.
        /// </summary>
        public void UnlockSelectionChanged(bool triggerSelectionChanged = false)
        {
            // The flag is cleared before the optional call, so that OnSelectionChanged reaches the
            // base handler.
            mLockSelectionChanged = false;

            if (triggerSelectionChanged)
            {
                this.OnSelectionChanged();
            }
        }

        /// <summary>
        /// Saves the visual state of the tree list. Call this before you update its content.
        /// </summary>
        public void SaveState(bool useIdForExpandedState = true)
        {
            // With no visible nodes nothing is saved, and any earlier saved state is kept for the
            // next LoadState.
            if (VisibleNodesCount > 0)
            {
                mTreeState = new TreeListViewState(this, useIdForExpandedState);
                mTreeState.SaveState();
            }
        }

        public void LoadState()
        {
            if (mTreeState != null)
            {
                // Reloads, updates, sorting and selection handling are held while the saved state
                // is applied. Unlocking selection with true afterwards raises one selection change
                // in place of the suppressed ones.
                LockReloadNodes();
                BeginUpdate();
                BeginSort();
                LockSelectionChanged();

                mTreeState.LoadState();

                this.EndUpdate();
                UnlockReloadNodes();
                this.EndSort();
                UnlockSelectionChanged(true);

                // Cleared so that each saved state is applied at most once.
                mTreeState = null;
            }
        }

        protected override void OnSelectionChanged()
        {
            // While the lock is on, the base handling is skipped entirely, so suppressed changes
            // are not queued for later.
            if (mLockSelectionChanged)
            {
                return;
            }

            base.OnSelectionChanged();
        }

        protected override TreeListData CreateData()
        {
            // When a currency manager exists, its list goes to ListDataOptimized. Otherwise a
            // non-null DataSource gets virtual data, and no DataSource gets unbound data.
            var helper = new TreeListDataHelper(this);
            if (CurrencyManager != null)
            {
                return new ListDataOptimized(helper, CurrencyManager.List);
            }

            return DataSource != null
                                ? (TreeListData)new TreeListVirtualData(helper, VirtualDataHelper)
                                : new UnboundData(helper);
        }

        protected override IComparer CreateNodesComparer()
        {
            return new ComparableNodesComparer(this);
        }

        public override object GetDataRecordByNode(TreeListNode node)
        {
            // Any exception, including the one from a null node, yields null.
            // ComparableNodesComparer depends on this because it passes nodes that may be null.
            try
            {
                return Data.GetDataRow(node.Id);
            }
            catch (Exception)
            {
                // ignored
            }

            return null;
        }
    }

    /// <summary>
    /// Internal core class of tree list control. Optimized for performance with
    /// large lists.
    /// </summary>
    internal class ListDataOptimized : ListData
    {
        public ListDataOptimized(TreeListDataHelper helper, IList list) : base(helper, list)
        {
        }

        /// <summary>
        /// Links rows by key and parent value in one pass, then creates tree nodes depth-first from
        /// the roots. Example: row 0 has key A and parent B, and row 1 has key B and no parent. Row
        /// 0 fills helper A and is buffered as a child in a new helper B. Row 1 then fills helper
        /// B, which copies row 0 into its children, and becomes a root. CreateNode makes node 1 and
        /// then node 0 beneath it.
        /// </summary>
        protected override void CreateAllNodes()
        {
            if (DataList == null)
            {
                return;
            }
            object keyFieldDescriptor = GetServiceFieldDescriptor(DataHelper.KeyFieldName);
            object parentFieldDescriptor = GetServiceFieldDescriptor(DataHelper.ParentFieldName);

            // Without both a key field and a parent field no hierarchy can be read, so the base
            // class builds a flat list of root nodes.
            if ((keyFieldDescriptor == null) || (parentFieldDescriptor == null))
            {
                CreateRootNodes();
                return;
            }

            // Create optimized nodes structure:
            List<TreeNodeInfo> rootTreeNodeInfo = new List<TreeNodeInfo>(DataList.Count);
            Dictionary<object, HierarchyBuildingHelper> nodeDictionary =
                new Dictionary<object, HierarchyBuildingHelper>(DataList.Count);
            for (int idx = 0; idx < DataList.Count; idx++)
            {
                var node = new TreeNodeInfo(idx);
                // Identify node by key
                object key = GetKeyValue(idx, keyFieldDescriptor);
                HierarchyBuildingHelper helper;
                if (!nodeDictionary.TryGetValue(key, out helper))
                {
                    helper = new HierarchyBuildingHelper();
                    nodeDictionary.Add(key, helper);
                }
                // Fills the helper even if it was created earlier as another row's parent, which
                // moves the children buffered for this key onto the node.
                helper.SetObject(node);

                object parentValue = GetParentValue(idx, parentFieldDescriptor);
                // A null parent value, or one that is the string.Empty instance itself, makes the
                // row a root. A row whose parent value matches no row's key stays buffered in that
                // parent's helper and gets no tree node.
                if (parentValue != null && !ReferenceEquals(parentValue, string.Empty))
                {
                    // Now create a reference between parent and child
                    if (!nodeDictionary.TryGetValue(parentValue, out helper))
                    {
                        helper = new HierarchyBuildingHelper();
                        nodeDictionary.Add(parentValue, helper);
                    }
                    helper.AddChild(node);
                }
                else
                {
                    // Seems to be a root treenodeinfo
                    rootTreeNodeInfo.Add(node);
                }
            }

            // Now build the actual nodes:
            // Baseclass TreeListDataHelper provides a function for creating but it's very slow, 
            // so we implemented our own below.
            foreach (var treeNode in rootTreeNodeInfo)
            {
                this.CreateNode(null, treeNode);
            }
        }

        /// <summary>
        /// Each node is created before its children are visited, so they receive it as their
        /// parent; the recursion goes as deep as the tree.
        /// </summary>
        private void CreateNode(TreeListNode parentNode, TreeNodeInfo nodeInfo)
        {
            TreeListNode node = DataHelper.CreateNode(nodeInfo.Idx, parentNode);
            foreach (var child in nodeInfo.Children)
            {
                CreateNode(node, child);
            }
        }

        /// <summary>
        /// Model class encapsulating a data in a tree list node.
        /// </summary>
        private class TreeNodeInfo
        {
            public TreeNodeInfo(int idx)
            {
                this.Idx = idx;
                this.Children = new List<TreeNodeInfo>();
            }

            public int Idx { get; private set; }

            public IList<TreeNodeInfo> Children { get; private set; }
        }

        /// <summary>
        /// Helper class for initialization model data with hierarchy in it
        /// </summary>
        private class HierarchyBuildingHelper
        {
            public HierarchyBuildingHelper()
            {
                this.mObj = null;
                this.mChildrenTemp = new List<TreeNodeInfo>();
            }

            /// <summary>
            /// Children buffered before the object was known are copied onto it. The buffer is not
            /// cleared, so a second SetObject for the same key copies them again onto the new
            /// object.
            /// </summary>
            public void SetObject(TreeNodeInfo obj)
            {
                this.mObj = obj;
                foreach (var child in this.mChildrenTemp)
                {
                    this.mObj.Children.Add(child);
                }
            }

            /// <summary>
            /// Buffers children that arrive before their parent row and attaches them directly once
            /// the parent is set.
            /// </summary>
            public void AddChild(TreeNodeInfo child)
            {
                if (this.mObj == null)
                {
                    this.mChildrenTemp.Add(child);
                }
                else
                {
                    this.mObj.Children.Add(child);
                }
            }

            private TreeNodeInfo mObj;
            private readonly List<TreeNodeInfo> mChildrenTemp;
        }
    }

    /// <summary>
    /// Comparer that compares tree nodes with a human-friendly rule set.
    /// </summary>
    internal class ComparableNodesComparer : IComparer
    {
        /// <summary>
        /// Taken from the first visible column that has a sort order when sorting starts. It keeps
        /// its previous value if no such column exists.
        /// </summary>
        private SortOrder mSortOrder;
        
        private readonly TreeList mTreeList;

        public ComparableNodesComparer(TreeList treeList)
        {
            mTreeList = treeList;
            mSortOrder = SortOrder.None;
            mTreeList.StartSorting += new EventHandler(this.OnStartSorting);
            // Both handlers are removed again in OnDisposed, so the tree list holds no
            // subscription to this comparer after disposal.
            mTreeList.Disposed += new EventHandler(this.OnDisposed);
        }

        private void OnStartSorting(object sender, EventArgs eventArgs)
        {
            foreach (TreeListColumn column in mTreeList.VisibleColumns)
            {
                if (column.SortOrder != SortOrder.None)
                {
                    mSortOrder = column.SortOrder;
                    break;
                }
            }
        }

        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            mTreeList.StartSorting -= new EventHandler(this.OnStartSorting);
            mTreeList.Disposed -= new EventHandler(this.OnDisposed);
        }

        /// <summary>
        /// Orders records by display name and falls back to node indices. Null nodes and records
        /// that are not IComparable give null data here, through GetDataRecordByNode or the cast.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            var node1 = x as TreeListNode;
            var node2 = y as TreeListNode;
            var data1 = mTreeList.GetDataRecordByNode(node1) as IComparable;
            var data2 = mTreeList.GetDataRecordByNode(node2) as IComparable;

            var result = 0;
            if (data1 != null)
            {
                if (ReferenceEquals(data1, data2))
                {
                    return 0;
                }

                var presenter1 = data1 as TreeListItemPresenter;
                var presenter2 = data2 as TreeListItemPresenter;

                // These early returns bypass the sort-order flip: a comparable record that is not
                // a presenter gives 1 on the y side and -1 on the x side in both sort directions.
                if (presenter2 == null)
                {
                    return 1;
                }

                if (presenter1 == null)
                {
                    return -1;
                }

                // Logical string comparison, so runs of digits compare by numeric value; for
                // example, "Port2" sorts before "Port10".
                result = NativeMethods.StrCmpLogicalW(presenter1.DisplayName, presenter2.DisplayName);
            }
            else if (data2 != null)
            {
                // Only x lacks a comparable record, so it orders before y until the sort-order
                // flip below is applied.
                result = -1;
            }

            if (result != 0)
            {
                // Any order other than Ascending, None included, negates the result.
                if (mSortOrder == SortOrder.Ascending)
                {
                    return result;
                }
                return -result;
            }

            // Equal names, or two missing records, fall back to the difference of the node
            // indices, which keeps their existing relative order; this fallback is not flipped by
            // the sort order.
            return mTreeList.GetNodeIndex(node1) - mTreeList.GetNodeIndex(node2);
        }
    }
}
