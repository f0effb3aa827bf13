/*
 * Lets one edit in a GridView change the same cell in the other selected rows, for columns
 * registered with the service. The owner forwards the grid's MouseDown, MouseUp and
 * CellValueChanged events to the matching methods. A click on a registered cell of the focused
 * row, while several rows are selected, opens the editor without the grid handling the click
 * itself. The resulting value change is then copied to the other selected rows. The two public
 * handlers are raised before and after that copy so listeners can bracket their own work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Vector.Common.DevExpress
{
    public class XtraGridMultiSelectEditService
    {
        #region Private Field

        private readonly GridView mGridView;
        /// <summary>
        /// Columns whose edits are copied to all selected rows; filled from the constructor and
        /// changed by EnableMultiEdit, which keeps it free of duplicates.
        /// </summary>
        private readonly List<GridColumn> mMultiEditColumnList;
        /// <summary>
        /// Set while SetSelectedCellValues writes, so the CellValueChanged events those writes
        /// raise are ignored instead of starting another copy.
        /// </summary>
        private bool mLockCellValueChangedEvent;
        /// <summary>
        /// Set by MouseDown when the editor show mode opens editors on release; MouseUp clears it
        /// after showing the editor, and it stays set if the button is released somewhere else.
        /// </summary>
        private bool mIsMultiSelectionEditing;

        #endregion Private Field

        #region Public Field

        /// <summary>
        /// Raised before and after the copy in CellValueChanged, with this service as sender.
        /// </summary>
        public EventHandler MultiSelectValueChangedBegin;
        public EventHandler MultiSelectValueChangedEnd;

        #endregion Public Field

        #region Constructors

        public XtraGridMultiSelectEditService(GridView gridView, params GridColumn[] multiSelectEditColumns)
        {
            mGridView = gridView
                        ?? throw new ArgumentNullException("gridView");
            mMultiEditColumnList = new List<GridColumn>();
            mMultiEditColumnList.AddRange(multiSelectEditColumns);
        }

        #endregion Constructors

        #region Public Method

        /// <summary>
        /// Adding an already registered column or removing an unregistered one does nothing.
        /// </summary>
        public void EnableMultiEdit(GridColumn gridColumn, bool enable)
        {
            if (enable && !mMultiEditColumnList.Contains(gridColumn))
            {
                mMultiEditColumnList.Add(gridColumn);
                return;
            }

            if (!enable && mMultiEditColumnList.Contains(gridColumn))
            {
                mMultiEditColumnList.Remove(gridColumn);
            }
        }

        #region Event Service

        public void MouseDown(MouseEventArgs e)
        {
            // Only clicks on a cell of the already focused row count, and only while at least two
            // rows are selected; any other click goes to the grid as usual.
            if (!IsInFocusedRowCell(e) || mGridView.SelectedRowsCount <= 1)
            {
                return;
            }

            var hitInfo = mGridView.CalcHitInfo(e.Location);
            if (hitInfo.Column == null || !mMultiEditColumnList.Contains(hitInfo.Column))
            {
                return;
            }

            // In MouseDown and MouseDownFocused modes the editor opens now; in the other modes
            // opening is deferred to MouseUp through the flag.
            mGridView.FocusedColumn = hitInfo.Column;
            if (mGridView.OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown || mGridView.OptionsBehavior.EditorShowMode == EditorShowMode.MouseDownFocused)
                mGridView.ShowEditorByMouse();
            else
                mIsMultiSelectionEditing = true;

            // Marking the event handled keeps the grid from processing this click itself, which
            // leaves the current selection in place.
            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }

        public void MouseUp(MouseEventArgs e)
        {
            // In MouseDown mode the editor was already shown on press; in MouseDownFocused mode
            // the flag was never set, so the next check returns.
            if (mGridView.OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown)
            {
                return;
            }

            if (!mIsMultiSelectionEditing)
            {
                return;
            }

            // The release must also land on a cell of the focused row before the editor is shown.
            if (IsInFocusedRowCell(e))
            {
                mGridView.ShowEditorByMouse();
                mIsMultiSelectionEditing = false;
                DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
        }

        public void CellValueChanged(CellValueChangedEventArgs e)
        {
            if (mLockCellValueChangedEvent)
            {
                return;
            }

            if (!mMultiEditColumnList.Contains(e.Column))
            {
                return;
            }

            // The lock is raised before the copy because each SetRowCellValue call raises
            // CellValueChanged again and would otherwise re-enter here.
            mLockCellValueChangedEvent = true;
            TriggerMultiSelectValueChangedBegin();
            SetSelectedCellValues(e.Value);
            mLockCellValueChangedEvent = false;
            TriggerMultiSelectValueChangedEnd();
        }

        #endregion Event Service

        #endregion Public Method

        #region Private Method

        private void TriggerMultiSelectValueChangedBegin()
        {
            if (MultiSelectValueChangedBegin != null)
                MultiSelectValueChangedBegin(this, EventArgs.Empty);
        }

        private void TriggerMultiSelectValueChangedEnd()
        {
            if (MultiSelectValueChangedEnd != null)
                MultiSelectValueChangedEnd(this, EventArgs.Empty);
        }

        private bool IsInFocusedRowCell(MouseEventArgs e)
        {
            var hitInfo = mGridView.CalcHitInfo(e.Location);
            if (!hitInfo.InRowCell)
            {
                return false;
            }

            return mGridView.FocusedRowHandle == hitInfo.RowHandle;
        }

        /// <summary>
        /// Copies the value only when the focused column is registered and editable and at least
        /// two rows are selected. BeginSort and EndSort bracket the writes so the grid does not
        /// re-sort after each row, and finally makes EndSort run even when a write throws.
        /// </summary>
        private void SetSelectedCellValues(object value)
        {
            if (!mMultiEditColumnList.Contains(mGridView.FocusedColumn))
            {
                return;
            }

            if (!mGridView.FocusedColumn.OptionsColumn.AllowEdit)
            {
                return;
            }

            if (mGridView.SelectedRowsCount < 2)
            {
                return;
            }

            try
            {
                mGridView.BeginSort();
                var oldCol = this.mGridView.FocusedColumn;
                int oldRowHandle = this.mGridView.FocusedRowHandle;
                foreach (var rowHandle in mGridView.GetSelectedRows())
                {
                    // Each selected row is focused in turn so CanShowEditor is evaluated for that
                    // row, then focus and column are restored. E.g. selected handles 2, 5 and 7
                    // with row 5 focused: rows 2, 5 and 7 each get the value and focus ends back
                    // on row 5.
                    mGridView.FocusedRowHandle = rowHandle;
                    if (mGridView.FocusedColumn == oldCol && mGridView.CanShowEditor)
                        mGridView.SetRowCellValue(rowHandle, oldCol, value);
                    mGridView.FocusedRowHandle = oldRowHandle;
                    mGridView.FocusedColumn = oldCol;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                mGridView.EndSort();
            }
        }

        #endregion Private Method
    }
}
