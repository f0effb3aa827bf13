/*
 * Copies a value edited in one cell onto every selected node in the same column, for columns
 * enabled for multi-edit. A click on a cell of the focused row with several nodes selected opens
 * the editor and is marked handled. With ShowEditorOnMouseUp, MouseDown only sets
 * mIsMultiSelectionEditing and MouseUp opens the editor. CellValueChanged defers the copy with
 * BeginInvoke. DoMultiSelectEdit raises the Begin and End events around the writes and sets
 * mLockCellValueChangedEvent, so those writes do not start another round.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Vector.Common.DevExpress
{
    /// <summary>
    /// Adds multi select edit behaviour into a <see cref="TreeList"/> component.
    /// </summary>
    public class XtraTreeListMultiSelectEditService
    {
        private readonly TreeList mTreeList;
        private readonly List<TreeListColumn> mMultiEditColumnList;
        /// <summary>
        /// True while DoMultiSelectEdit writes values, so CellValueChanged ignores the changes it
        /// causes.
        /// </summary>
        private bool mLockCellValueChangedEvent;
        /// <summary>
        /// Set on MouseDown when the editor must wait for MouseUp; reset when MouseUp opens it.
        /// </summary>
        private bool mIsMultiSelectionEditing;

        /// <summary>
        /// <c>EventHandler</c> that triggers when a multi selection cell value changes begin.
        /// </summary>
        public EventHandler MultiSelectValueChangedBegin;

        /// <summary>
        /// <c>EventHandler</c> that triggers when a multi selection cell value changes end.
        /// </summary>
        public EventHandler MultiSelectValueChangedEnd;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="treeList">The <see cref="TreeList"/> for which multi edit behavior should be added.</param>
        /// <param name="multiSelectEditColumns">Columns for which multiselect edit is enabled.</param>
        public XtraTreeListMultiSelectEditService(TreeList treeList, params TreeListColumn[] multiSelectEditColumns)
        {
            mTreeList = treeList ?? throw new ArgumentNullException(nameof(treeList));
            mMultiEditColumnList = new List<TreeListColumn>();
            // Duplicates passed here are kept in the list; EnableMultiEdit removes one occurrence
            // per call.
            mMultiEditColumnList.AddRange(multiSelectEditColumns);
        }

        /// <summary>
        /// Enable or disable multiselect edit for treeListColumn.
        /// </summary>
        /// <param name="treeListColumn"></param>
        /// <param name="enable"></param>
        public void EnableMultiEdit(TreeListColumn treeListColumn, bool enable)
        {
            // Adding a column already listed, or removing one that is absent, does nothing.
            if (enable && !mMultiEditColumnList.Contains(treeListColumn))
            {
                mMultiEditColumnList.Add(treeListColumn);
            }
            else if (!enable && mMultiEditColumnList.Contains(treeListColumn))
            {
                mMultiEditColumnList.Remove(treeListColumn);
            }
        }

        public void MouseDown(MouseEventArgs e)
        {
            // Only a click on the already focused row, with two or more nodes selected, is taken
            // over.
            if (IsInFocusedRowCell(e) && mTreeList.Selection.Count > 1)
            {
                TreeListHitInfo info = mTreeList.CalcHitInfo(e.Location);
                if (info.Column != null && mMultiEditColumnList.Contains(info.Column))
                {
                    if (!mTreeList.OptionsBehavior.ShowEditorOnMouseUp)
                    {
                        mTreeList.ShowEditor();
                    }
                    else
                    {
                        mIsMultiSelectionEditing = true;
                    }

                    // Marked handled so the tree skips its own handling of this click.
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        public void MouseUp(MouseEventArgs e)
        {
            if (mTreeList.OptionsBehavior.ShowEditorOnMouseUp && mIsMultiSelectionEditing && IsInFocusedRowCell(e))
            {
                mTreeList.ShowEditor();
                mIsMultiSelectionEditing = false;

                DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
        }

        public void CellValueChanged(CellValueChangedEventArgs e)
        {
            if (mLockCellValueChangedEvent) return;
            if (!mMultiEditColumnList.Contains(e.Column)) return;

            // The value is captured now, but the copy runs later on the UI thread's message queue,
            // after the current change has finished.
            mTreeList.BeginInvoke(new MethodInvoker(() => DoMultiSelectEdit(e.Value)));
        }

        private void DoMultiSelectEdit(object value)
        {
            // The lock is set before Begin is raised and released before End is raised. If a write
            // escapes the catch, it stays set.
            mLockCellValueChangedEvent = true;
            TriggerMultiSelectValueChangedBegin();

            SetSelectedCellsValues(value);

            mLockCellValueChangedEvent = false;
            TriggerMultiSelectValueChangedEnd();
        }

        private void TriggerMultiSelectValueChangedBegin()
        {
            if (MultiSelectValueChangedBegin != null)
            {
                MultiSelectValueChangedBegin(this, EventArgs.Empty);
            }
        }

        private void TriggerMultiSelectValueChangedEnd()
        {
            if (MultiSelectValueChangedEnd != null)
            {
                MultiSelectValueChangedEnd(this, EventArgs.Empty);
            }
        }

        private bool IsInFocusedRowCell(MouseEventArgs e)
        {
            TreeListHitInfo info = mTreeList.CalcHitInfo(e.Location);
            if (info.HitInfoType != HitInfoType.Cell) return false;
            if (mTreeList.FocusedNode != info.Node) return false;

            return true;
        }

        private void SetSelectedCellsValues(object value)
        {
            // Runs only for an enabled, editable focused column with at least two selected nodes.
            if (!mMultiEditColumnList.Contains(mTreeList.FocusedColumn)) return;
            if (!(mTreeList.FocusedColumn.OptionsColumn.AllowEdit)) return;
            if (mTreeList.Selection.Count < 2) return;

            try
            {
                // Re-sorting is held back until every value is written; EndSort runs in finally
                // even if a write fails.
                mTreeList.BeginSort();

                TreeListColumn col = mTreeList.FocusedColumn;
                TreeListNode focusedNode = mTreeList.FocusedNode;
                List<TreeListNode> selection = new List<TreeListNode>();

                // Copied first, so the loop runs over a fixed list while focus moves from node to
                // node.
                foreach (TreeListNode node in mTreeList.Selection) selection.Add(node);

                foreach (TreeListNode node in selection)
                {
                    // Each node is focused in turn so CanShowEditor is evaluated for that node.
                    // The value is written only if the column is still focused and an editor could
                    // open.
                    mTreeList.FocusedNode = node;

                    if (mTreeList.FocusedColumn == col)
                    {
                        if (mTreeList.CanShowEditor)
                        {
                            node.SetValue(col, value);
                        }
                    }

                    // The original focused node and column are restored after every node.
                    mTreeList.FocusedNode = focusedNode;
                    mTreeList.FocusedColumn = col;
                }
                // The copied nodes are added back to Selection after the focus changes.
                mTreeList.Selection.Add(selection);
            }
            catch (Exception)
            {
                // Ignore.
            }
            finally
            {
                mTreeList.EndSort();
            }
        }
    }
}
