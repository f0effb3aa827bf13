/*
 * Finds the next or previous tree cell whose displayed text contains a search string. It moves
 * cell by cell through the chosen search columns and rows, and wraps around the ends of the tree.
 * The search position follows the grid's focus through two event handlers, and PerformSearch
 * copies it into a start cell before FindNode walks from there until it finds a match or completes
 * a full lap. Collapsed nodes are expanded during the walk so hidden rows are reached, and
 * collapsed again when it ends. The match is left in CurrentSearchNode and CurrentSearchColumn;
 * nothing in this class moves the grid's focus to it.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace JaldaNex.StartValues.GUI
{
    public class TreeListSearchHelper
    {
        private readonly TreeList mTreeList;
        private TreeListNode mCurrentNode = null;
        private TreeListColumn mCurrentColumn = null;
        private string mSearchText = null;
        private List<TreeListColumn> mSearchColumnList = new List<TreeListColumn>();
        /// <summary>
        /// Nodes this search expanded, so FindNode can collapse them again; cleared at the start of
        /// each PerformSearch.
        /// </summary>
        private List<TreeListNode> mCollapsedNodeList = new List<TreeListNode>();
        /// <summary>
        /// The cell the walk started from; reaching it again means a full lap without a match.
        /// </summary>
        private TreeListNode mStartSearchNode;
        private TreeListColumn mStartSearchColumn;

        public TreeListSearchHelper(TreeList treeList)
        {
            mTreeList = treeList;
            // Keeps the search position on the cell the user last focused, so the next search
            // starts from there.
            mTreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(mTreeList_FocusedNodeChanged);
            mTreeList.FocusedColumnChanged += new FocusedColumnChangedEventHandler(mTreeList_FocusedColumnChanged);
        }

        void mTreeList_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            // Goes through the setter, which replaces a column that is not a search column with
            // the first visible search column.
            CurrentSearchColumn = e.Column;
        }

        void mTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            CurrentSearchNode = e.Node;
        }

        /// <summary>
        /// Duplicates are kept; they change nothing, because the list is only ever tested with
        /// Contains.
        /// </summary>
        public void AddSearchColumns(TreeListColumn[] cols)
        {
            foreach (TreeListColumn col in cols)
            {
                mSearchColumnList.Add(col);
            }
        }

        public bool PerformSearch(bool forward)
        {
            // With no search columns there is no cell to visit, so true is returned without
            // searching.
            if (mSearchColumnList.Count == 0)
            {
                return true;
            }

            mCollapsedNodeList.Clear();

            // The getter falls back to the focused node, so this adopts the focused node when no
            // position is held yet.
            if (null == mCurrentNode)
            {
                mCurrentNode = CurrentSearchNode;
            }
            if (null == CurrentSearchColumn)
            {
                CurrentSearchColumn = FirstVisibleSearchColumn;
            }
            mStartSearchNode = mCurrentNode;
            mStartSearchColumn = mCurrentColumn;
            // The start cell is stepped past first and checked last, so repeating a search with
            // the same text moves on to the next match instead of finding the same cell again.
            return FindNode(forward, ref mCurrentNode, ref mCurrentColumn);
        }

        public TreeListNode CurrentSearchNode
        {
            get
            {
                return null != mCurrentNode ? mCurrentNode : mTreeList.FocusedNode;
            }
            set
            {
                mCurrentNode = value;
            }
        }

        public TreeListColumn CurrentSearchColumn
        {
            get
            {
                return mCurrentColumn;
            }
            set
            {
                mCurrentColumn = value;
                if (null == mCurrentColumn || !mSearchColumnList.Contains(mCurrentColumn))
                {
                    mCurrentColumn = FirstVisibleSearchColumn;
                }
            }
        }

        public string SearchText
        {
            get
            {
                return mSearchText;
            }
            set
            {
                // Stored upper-case so that MatchCondition, which also upper-cases the cell text,
                // ignores case; e.g. "temp" matches "Temperature".
                mSearchText = value.ToUpper();
            }
        }

        private bool FindNode(bool forward, ref TreeListNode node, ref TreeListColumn col)
        {
            GetNextSearchCell(forward, ref node, ref col);
            bool b = MatchCondition(node, col);
            // Stops on a match or when the walk is back at the start cell; in the second case b
            // holds the result for the start cell, which is checked last.
            while (!b && (node != mStartSearchNode || col != mStartSearchColumn))
            {
                GetNextSearchCell(forward, ref node, ref col);
                b = MatchCondition(node, col);
            }

            // Every node expanded during the walk is collapsed again, except the direct parent of
            // the cell where the walk stopped.
            foreach (TreeListNode childnode in mCollapsedNodeList)
            {
                if (node.ParentNode != childnode)
                    childnode.Expanded = false;
            }

            return b;
        }

        private void GetNextSearchCell(bool forward, ref TreeListNode node, ref TreeListColumn col)
        {
            // Expanding first makes NextVisibleNode step into the children instead of skipping the
            // subtree.
            if (node.HasChildren && !node.Expanded)
            {
                mCollapsedNodeList.Add(node);
                node.ExpandAll();
            }
            if (forward)
            {
                col = GetNextVisibleSearchColumn(col);
            }
            else
            {
                col = GetPrevVisibleSearchColumn(col);
            }
            // No further search column in this row, so the walk moves to the neighbouring row and
            // restarts at its first (forward) or last (backward) search column.
            if (null == col)
            {
                node = forward ? node.NextVisibleNode : node.PrevVisibleNode;
                if (null == node)
                {
                    // Wraps past the ends: forward to the first root node, backward to the last
                    // visible node under the last root node.
                    node = forward ? mTreeList.Nodes.FirstNode : mTreeList.Nodes.LastNode;
                    while (!forward && node.HasChildren && node.Expanded)
                    {
                        node = node.Nodes.LastNode;
                    }
                }
                // Going backward, the row before a collapsed subtree is its deepest last
                // descendant; e.g. from B with a collapsed A above it (A > A1 > A1a), this expands
                // A and lands on A1a.
                if (!forward && node.HasChildren && !node.Expanded)
                {
                    mCollapsedNodeList.Add(node);
                    node.ExpandAll();
                    while (node.HasChildren)
                    {
                        node = node.Nodes.LastNode;
                    }
                }
                col = forward ? FirstVisibleSearchColumn : LastVisibleSearchColumn;
            }
        }

        /// <summary>
        /// Returns the first search column to the right of col, or null at the end of the row; e.g.
        /// with visible columns Name, Type, Value and search columns Name and Value, the next
        /// column after Name is Value.
        /// </summary>
        private TreeListColumn GetNextVisibleSearchColumn(TreeListColumn col)
        {
            TreeListColumn first = null;
            for (int i = col.VisibleIndex + 1; i < mTreeList.VisibleColumns.Count; ++i)
            {
                if (mSearchColumnList.Contains(mTreeList.VisibleColumns[i]))
                {
                    first = mTreeList.VisibleColumns[i];
                    break;
                }
            }

            return first;
        }

        private TreeListColumn GetPrevVisibleSearchColumn(TreeListColumn col)
        {
            TreeListColumn first = null;
            for (int i = col.VisibleIndex - 1; i >= 0; --i)
            {
                if (mSearchColumnList.Contains(mTreeList.VisibleColumns[i]))
                {
                    first = mTreeList.VisibleColumns[i];
                    break;
                }
            }

            return first;
        }

        /// <summary>
        /// Leftmost visible search column, or null when none of the search columns is visible.
        /// </summary>
        private TreeListColumn FirstVisibleSearchColumn
        {
            get
            {
                TreeListColumn first = null;
                for (int i = 0; i < mTreeList.VisibleColumns.Count; ++i)
                {
                    if (mSearchColumnList.Contains(mTreeList.VisibleColumns[i]))
                    {
                        first = mTreeList.VisibleColumns[i];
                        break;
                    }
                }

                return first;
            }
        }

        private TreeListColumn LastVisibleSearchColumn
        {
            get
            {
                TreeListColumn first = null;
                for (int i = mTreeList.VisibleColumns.Count - 1; i >= 0; --i)
                {
                    if (mSearchColumnList.Contains(mTreeList.VisibleColumns[i]))
                    {
                        first = mTreeList.VisibleColumns[i];
                        break;
                    }
                }

                return first;
            }
        }

        private bool MatchCondition(TreeListNode node, TreeListColumn col)
        {
            // A null node counts as a match, which ends the FindNode loop.
            if (null == node)
            {
                return true;
            }
            // Compares the formatted display text, not the raw cell value.
            object val = node.GetDisplayText(col.FieldName);
            return val != null && val.ToString().ToUpper().Contains(SearchText);
        }

    }
}
