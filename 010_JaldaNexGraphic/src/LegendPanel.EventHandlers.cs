using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using Vector.Common.DevExpress;
using JaldaNex;
using JaldaNex.BasicTypes;
using JaldaNex.DataExchange;
using JaldaNex.Graphic.GroupingHelper;
using Vector.ValidationFramework;



namespace JaldaNex.Graphic
{
    /// <summary>
    /// This user control is used as a legend panel by the GraphicWindow.
    /// </summary>
    /// <remarks>
    /// It stores a Bindable list of LegendPresenter. This list is used
    /// as source of the list. All configuration actions are reported to the parent
    /// GraphicView.
    /// </remarks>
    /// <ccgpackage>General</ccgpackage>
    public partial class LegendPanel : UserControl, GroupingHelper.IGroupingPresenterListHost
    {
        /// <summary>
        /// Forwards mouse_down messages to the grid service and the multi select edit service.
        /// Used for implementing default grid features.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mGridService.MouseDown(e);
            mMultiSelectEditService.MouseDown(e);
        }


        /// <summary>
        /// OnMouseUp and set flag to not dragging
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mGroupingUtils.MouseUp(sender, e);
            mMouseDownHere = false;
        }

        /// <summary>
        /// Forwards mouse_up messages to the multiselect edit service.
        /// Used for implementing default grid features.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mMultiSelectEditService.MouseUp(e);
        }


        /// <summary>
        /// Forwards cell value changed messages to the multi select edit service.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Turns of selection events during update.
            this.mLockSelectionChanged = true;

            // Copy new valu to rows
            mMultiSelectEditService.CellValueChanged(e);

            // get the Legendpreenter which represents the changes line
            if (e.RowHandle >= 0) //Gruppierungszeilen ignorieren
            {

                // Negative row handles are group rows. Only data rows map to a LegendPresenter, so
                // group-row edits are ignored here.
                LegendPresenter legendPresenter = (LegendPresenter)this.mGraphicLegendGridView.GetRow(e.RowHandle);
                if (legendPresenter != null)
                {
                    // For setting the active state updates is necessary.
                    if (e.Column == mColActivate)
                    {
                        this.mGraphicView.ActiveChanged(legendPresenter.IsActive, e.RowHandle);
                    }
                    // The x offset of the legendpresenter is passed to the graphic view multiplied by XOffsetDivisor
                    else if (e.Column == mColXOffset)
                    {
                        // Validation runs before the offset is passed on, so validator errors show
                        // up for the value that was just typed.
                        ValidateInput();
                        // XOffset is a fractional value in the grid. The view expects an integer,
                        // so it is scaled by XOffsetDivisor and rounded by Convert.ToInt64.
                        // Example: with a divisor of 1000, an offset of 1.5 is passed as 1500.
                        this.mGraphicView.XOffsetChanged(Convert.ToInt64(legendPresenter.XOffset * XOffsetDivisor), e.RowHandle);
                    }
                }
            }

            // Turns on selection events after update.
            this.mLockSelectionChanged = false;
        }


        /// <summary>
        /// OnMouseMove
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mGroupingUtils.MouseMove(sender, e);
        }


        /// <summary>
        /// Handling an incoming drag-enter
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_DragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            IDataObject lDataObject = e.Data;

            // Drag state left from an earlier drag is cleared first, so a drag with an unknown
            // format is always refused.
            mFileDrag = false;
            e.Effect = DragDropEffects.None;

            // clean up
            mGroupingUtils.ExternalDragAllowed = false;
            mIsOwnData = false;
            if (lDataObject != null)
            {

                // check for filedrop
                if (e.Data is System.Windows.Forms.DataObject &&
                    ((System.Windows.Forms.DataObject)e.Data).ContainsFileDropList())
                {

                    if (mGraphicView.CanDrop(lDataObject))
                    {
                        e.Effect = DragDropEffects.Copy;
                        mFileDrag = true;   // It is a file drag!! 
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        mFileDrag = false;  // It is NOT a file drag
                    }
                }
                else
                {

                    int lTransferFormat = DragAndDrop.ExtractTransferFormat(lDataObject);
                    if (lTransferFormat != TransferFormat.UNKNOWN)
                    {


                        // allow drops only from DBC-/UNIT-/BUSCALIssignals, LIBRARYSIGNAL, USER,
                        // SYMBOLIC_VALUES and BUSCALItitledwindowmessages
                        // USERDEFINED_LIST and LIBRARYMARKER must no longer be supported
                        if ((lTransferFormat == TransferFormat.LIST) ||
                            (lTransferFormat == TransferFormat.USERDEFINED_SIGNAL) ||
                            (lTransferFormat == 1) ||
                            (lTransferFormat == 3) ||
                            (lTransferFormat == 5) ||
                            (lTransferFormat == 6) ||
                            (lTransferFormat == 8) ||
                            (lTransferFormat == 9) ||
                            (lTransferFormat == 0) ||
                            (lTransferFormat == 19) ||
                            (lTransferFormat == 30) ||
                            (lTransferFormat == 37) ||
                            (lTransferFormat == 40))
                        {
                            // your own legend window accepts everything
                            mIsOwnData = mGraphicView.IsOwnDraggedData();
                            // A drag from this same legend is always a move, so the rows are
                            // reordered rather than duplicated.
                            if (mIsOwnData)
                            {
                                e.Effect = DragDropEffects.Move;
                            }
                            else
                            {
                                // KeyState bit 4 is the Shift key. Shift turns a foreign drag into
                                // a move, but only when the source allows moving.
                                if (((e.KeyState & 4) == 4) && ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move))
                                {
                                    // move over from another window
                                    e.Effect = DragDropEffects.Move;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.Copy;
                                }
                            }
                            mGroupingUtils.SetExternalDragAllowed(mIsOwnData);
                            // The start Y position is the baseline DragOver uses to tell whether
                            // the pointer moves up or down.
                            mGroupingUtils.YPosition = e.Y;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Handling an incoming drag-over
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_DragOver(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {

            // File drags need no row targeting. DragDrop hands them to the view as they are.
            if (mFileDrag)
            {
                return;     // leave it here
            }

            // Used in mGraphicLegendGridControl_DragDrop
            mRightMouseDrag = (e.KeyState & 0x2) == 0x2;

            if (mGroupingUtils.ExternalDragAllowed == true)
            {
                mGroupingUtils.DropBelowAllRows = false;

                GridHitInfo hi = mGraphicLegendGridView.CalcHitInfo(mGraphicLegendGridControl.PointToClient(new Point(e.X, e.Y)));
                if (hi.HitTest == GridHitTest.EmptyRow)
                {
                    mGroupingUtils.DropBelowAllRows = mGroupingUtils.CalculateDropBelowAllRows(mGraphicLegendGridControl, new Point(e.X, e.Y), false);
                    // Below the last row, the target is DataRowCount, one past the last data row.
                    // Otherwise the target is the end of the grid as the grouping helper finds it.
                    mGroupingUtils.DropTargetRowHandle = (mGroupingUtils.DropBelowAllRows) ? mGraphicLegendGridView.DataRowCount : mGroupingUtils.FindDropTargetEndGrid();
                    mGroupingUtils.ExternalDropAllowed = true;
                }
                else if (hi.RowHandle != int.MinValue)
                {
                    mGroupingUtils.ExternalDropAllowed = true;

                    // The direction is kept only when Y actually changes. An unchanged Y keeps the
                    // previous direction, so a still pointer does not flip the insertion side.
                    if (e.Y - mGroupingUtils.YPosition > 0)
                    {
                        mGroupingUtils.Direction = GroupingHelper.Direction.Down;
                    }
                    else if (e.Y - mGroupingUtils.YPosition < 0)
                    {
                        mGroupingUtils.Direction = GroupingHelper.Direction.Up;
                    }

                    mGroupingUtils.YPosition = e.Y;
                    mGroupingUtils.DropTargetRowHandle = mGroupingUtils.FindDropTargetRowHandle(hi.RowHandle);
                }
                else
                {
                    // A hit that is neither an empty area nor a row is treated as the header
                    // region, which has its own target rule.
                    mGroupingUtils.DropTargetRowHandle = mGroupingUtils.FindDropTargetRowHandleOverGridHeader();
                    mGroupingUtils.ExternalDropAllowed = true;
                }

                if (e.Effect != DragDropEffects.None && ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move))
                {
                    // Shift or own data means move. Everything else is a copy, but only when the
                    // source permits moving at all.
                    e.Effect = ModifierKeys == Keys.Shift || mIsOwnData ? DragDropEffects.Move : DragDropEffects.Copy;
                }
            }
            else
            {
                // Without an external drag, only drags that began in this grid (mMouseDownHere)
                // are handled as internal reordering. Anything else is refused.
                if (mMouseDownHere)
                {
                    mGroupingUtils.InternalDragOver(sender, e);
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }

        }


        /// <summary>
        /// Handling an incoming drag-drop
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {

            // mIgnoreUpdate stays set for the whole drop. Selection changes raised while rows are
            // inserted are then not reported to the view.
            mIgnoreUpdate = true;
            mIsInternalDragDropOperation = false;

            if (mFileDrag)
            {
                mGraphicView.Drop(e.Data, mRightMouseDrag);
                mFileDrag = false;
            }
            else if (mGroupingUtils.ExternalDragAllowed && (mGroupingUtils.DropTargetRowHandle > int.MinValue))
            {
                // The scroll position is saved before the drop, because inserting rows can scroll
                // the grid.
                int lTopRowIndex = mGraphicLegendGridView.TopRowIndex;

                // grid update is locked during signal dragging, only for speed up
                mGraphicView.LockUpdate();
                mGraphicView.Drop(e.Data, mRightMouseDrag);
                if (!mIsInternalDragDropOperation)
                {
                    // short.MinValue is handed to the grouping helper's MoveRows as it stands.
                    mGroupingUtils.MoveRows(short.MinValue);
                    mGraphicLegendGridView.TopRowIndex = lTopRowIndex;

                    // grid update must run during DragList so that there is no group dragging
                    mGraphicView.UnlockUpdate();

                    mGroupingUtils.ExternalDragAllowed = false;
                    mGroupingUtils.ExternalDropAllowed = false;
                    mGroupingUtils.DraggingFromGrid = false;

                    // don't use LayoutChanged here because it also updates the grid control
                    // unnecessarily causing the grid control to flicker:
                    mGraphicLegendGridView.RefreshData();
                }
                else
                {
                    // grid update must run during DragList so that there is no group dragging
                    mGraphicView.UnlockUpdate();
                    mGroupingUtils.InternalDragDrop(sender, e, mIsInternalDragDropOperation, mGraphicLegendGridView.FocusedRowHandle);
                    mIsInternalDragDropOperation = false;
                }
            }
            else
            {
                // The fallback handles a drop that started inside this grid, with focus handle 0.
                mGroupingUtils.InternalDragDrop(sender, e, false, 0);
            }


            mIgnoreUpdate = false;

            // internal mGroupingUtils selects row out!
            if (mGraphicLegendGridView.GetSelectedRows().GetLength(0) == 0 && mGraphicLegendGridView.FocusedRowHandle != int.MinValue)
            {
                mGraphicLegendGridView.SelectRow(mGraphicLegendGridView.FocusedRowHandle);
            }

            // Check if there is an error
            ValidateInput();

            mMouseDownHere = false;
            mIsOwnData = false;
        }

        /// <summary>
        /// Handling a drag-leave
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_DragLeave(object sender, EventArgs e)
        {
            mFileDrag = false;
            mIsOwnData = false;

            // If internal drag starts from another drag-able GridControl this event causes to 
            // start syncing time to wrong time
            // On external drag, when moving from this window the the grid the left mouse button is still pressed 
            // so, reject also
            if (Control.MouseButtons != System.Windows.Forms.MouseButtons.Left)
            {
                mMouseDownHere = false;
                return;
            }

            // on leaving the grid, there must not be groups selected
            int[] lSelectedRows = mGraphicLegendGridView.GetSelectedRows();
            foreach (int lRow in lSelectedRows)
            {
                // Group rows are not signals and cannot be dragged out. They are deselected, and a
                // focused group passes its focus to its first child.
                if (this.IsGroupRow(lRow))
                {
                    mGraphicLegendGridView.UnselectRow(lRow);
                }
            }
            if (IsGroupRow(mGraphicLegendGridView.FocusedRowHandle))
            {
                mGraphicLegendGridView.FocusedRowHandle = mGraphicLegendGridView.GetChildRowHandle(mGraphicLegendGridView.FocusedRowHandle, 0);
            }
            mGroupingUtils.DragLeave(sender, e);


            // This is not really intuitive.
            // If the DragLeave is triggered because the Drag is initated there is no guarantee for
            // calling a dragover or a drop method.
            // So we look for the drag lock
            int[] legendRows;
            // The drag out of this grid is started here because DragOver and DragDrop are not
            // guaranteed after the leave. Clearing mMouseDownHere first keeps the drag from
            // starting twice.
            if (mMouseDownHere)
            {
                // drag them
                mMouseDownHere = false;
                if (mGraphicLegendGridView.GetSelectedRows().Length > 0)
                {

                    legendRows = mGraphicLegendGridView.GetSelectedRows();

                    //Collect the rows of all selected signals
                    List<int> lSignalIds = new List<int>();
                    List<LegendPresenter> lLegendPresenterRows = new List<LegendPresenter>();
                    foreach (int lRow in legendRows)
                    {
                        // Negative handles are group rows. Only data rows are passed to DragList,
                        // and they are used as indexes into mLegendList.
                        if (lRow >= 0)
                        {
                            lSignalIds.Add(lRow);
                            lLegendPresenterRows.Add(this.mLegendList[lRow]);
                        }
                    }

                    if (lSignalIds.Count > 0)
                    {
                        mGraphicView.DragList(lSignalIds);
                    }
                }
            }

        }

        /// <summary>
        /// Performes QueryContinueDrag events.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Detect Escape Key in DragAndDrop operation
            if (e.EscapePressed)
            {
                // Cancel DragAndDrop operation
                e.Action = DragAction.Cancel;
                mMouseDownHere = false;
            }
            else
            {
                // Ask only when the drag is continued. Do not ask after dropping
                if (e.Action != DragAction.Drop)
                {
                    // Get the client coordinates relative to the GraphicLegend grid control.
                    Point lOrigin = mGraphicLegendGridControl.Location;
                    // The drag is cancelled once the left button is released or the grid's own
                    // origin falls outside its client area. A synthetic MouseUp then resets the
                    // grouping state.
                    Point lLocation = mGraphicLegendGridControl.PointToClient(Cursor.Position);

                    // is a drag cancel requested
                    if ((Control.MouseButtons != MouseButtons.Left) || (!mGraphicLegendGridControl.ClientRectangle.Contains(lOrigin)))
                    {
                        e.Action = DragAction.Cancel;
                        // This MouseUp clears mMouseDownHere, just as a real release would.
                        mGraphicLegendGridControl_MouseUp(sender, new MouseEventArgs(Control.MouseButtons, 0, MousePosition.X, MousePosition.Y, 0));
                    }
                }
            }
        }


        /// <summary>
        /// Used for painting help window (drag and drop, insert, move, dropbelow)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mGraphicLegendGridControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            mGroupingUtils.Paint(sender, e);
        }


        /// <summary>
        /// This method handles the load event of the parent window.
        /// Note: This is not the controls load event. 
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void LegendPanel_Load(object sender, System.EventArgs e)
        {
        }


        private void mGraphicLegendGridControl_EditorKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mKeyboardNavigationService.GridControlEditorKeyDown(e);
        }


        /// <summary>
        /// Controls the call of ProcessGridKey. In the case of an escape replace the editvalue with the
        /// old name of the legenditem.
        /// In the case of a key space editing is to avoid.
        /// For this purpose,the flag allowEdit is used.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_ProcessGridKey(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            bool allowProcessing = true;

            // It should be passible to switch off the editor on signalname.
            if ((e.KeyData == Keys.Escape) && (this.mGraphicLegendGridView.ActiveEditor != null) && (this.mActualColumn == mColName))
            {
                LegendPresenter lLegendlinepresenter = (LegendPresenter)this.mGraphicLegendGridView.GetFocusedRow();
                // Escape would leave the edited text in Name. Restoring NamePart1 drops the edit,
                // so HiddenEditor sees no change and does not report a rename.
                lLegendlinepresenter.Name = lLegendlinepresenter.NamePart1;
            }

            // Blocks edit when a long key space gesture is made.
            if ((e.KeyData == Keys.Space) && (this.mGraphicLegendGridView.ActiveEditor == null))
            {
                // This blocks the editor that the grid would open for the space key. ShowingEditor
                // consumes this flag and resets it.
                mAllowEdit = false;
                allowProcessing = false;
            }

            if (allowProcessing)
            {
                // Process the key through the keyboard navigation service.
                mKeyboardNavigationService.GridControlProcessGridKey(e);
            }
        }


        /// <summary>
        /// This method handles the CustomeDrawCell event of the graphic legend grid view.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_CustomDrawCell(System.Object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Touch the validator due CustomDrawCell
            if (this.mGuiValidator != null)
            {
                // The validator is asked on every cell paint, so error marks follow the data row
                // even after sorting or grouping moves it.
                this.mGuiValidator.Grid.DisplayError(e.Column, mGraphicLegendGridView.GetDataSourceRowIndex(e.RowHandle), e);
            }

            // Ensures the correct coloring of the cells object the lineout and the displaytype
            // of the grid control in general.
            this.mGridService.CustomDrawCell<LegendPresenter>(e, this.IsCellReadOnlyAtAll, this.IsCellReadOnlyByCellContent);
        }


        /// <summary>
        /// Forwards focus column changed events to the grid service.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            this.mGridService.FocusedColumnChanged(e);
        }


        /// <summary>
        /// Forwards focus row changed events to the grid service and refreshes the focus row
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_FocusedRowChanged(System.Object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Grid service uses focused row data.
            mGridService.FocusedRowChanged(e);

            // Avoid event call if we are currently updating.
            if (mLockSelectionChanged == true)
            {
                return;
            }
            // Refresh the focused row.
            RefreshFocusedRow();
        }


        /// <summary>
        /// Controls showing editors. 
        /// If the editor is disabled (by space gesture) the editor will not be shown and the
        /// active state of the row is toggled.
        /// Otherwise the grid service decides about showing the editor.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_ShowingEditor(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // get the legendPresenter which represented the actual line.
            LegendPresenter lPresenter = this.mGraphicLegendGridView.GetRow(mGraphicLegendGridView.FocusedRowHandle) as LegendPresenter;

            // the editor is shown by space gesture (checking the activate flag)
            if (this.mAllowEdit == false)
            {
                // Toggels the activecheckbox again.
                // Ensures that the activecheckebox stays in its current status.
                if (lPresenter != null)
                {
                    // The space key already toggles the check box through the grid. Sending the
                    // inverted state counteracts the editor that is about to open. The editor is
                    // then cancelled, so the row keeps one consistent state.
                    this.mGraphicView.ActiveChanged(!lPresenter.IsActive, this.mGraphicLegendGridView.FocusedRowHandle);
                }

                e.Cancel = true;
                // mAllowEdit is reset here, so only the one editor opened by the space gesture is
                // suppressed.
                this.mAllowEdit = true;
                return;
            }

            if (lPresenter != null)
            {
                mGridService.ShowingEditor(e, lPresenter, this.mGraphicLegendGridView.FocusedColumn, this.IsCellReadOnlyAtAll, this.IsCellReadOnlyByCellContent);
            }
        }


        /// <summary>
        /// Handles the different cases of editor situations
        /// 1. If the editor is shown on name cell the editvalue is changed due because of
        /// displaying the complete signalpath.
        /// 2. If the editor is shown on xoffset cell the editvalue is replaced with the
        /// xoffset of the legendpresenter.
        /// 3. If the editor is shown on the activate/inactive cells (checkbox) the current value is remembered.
        /// 4. If the editor is shown on the color cell the current color is remembered.
        /// 
        /// Forwards shown editor events to the keyboard navigation service.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_ShownEditor(System.Object sender, System.EventArgs e)
        {

            // These handlers look only at the first selected row. With nothing selected, nothing
            // is remembered or reported.
            if (this.mGraphicLegendGridView.SelectedRowsCount > 0)
            {
                // get the legendPresenter which represented the actual line.
                LegendPresenter lPresenter = this.mGraphicLegendGridView.GetRow(mGraphicLegendGridView.GetSelectedRows()[0]) as LegendPresenter;
                if (lPresenter != null)
                {
                    // 1.
                    if (mActualColumn == mColName)
                    {
                        // Editvalue is different to displayvalue. So we
                        // change it before editing.
                        mGraphicLegendGridView.EditingValue = lPresenter.NamePart1;
                    }
                    // 2.
                    else if (mActualColumn == mColXOffset)
                    {
                        // Editvalue is different due to displaying troubles. So
                        // we change it before editing.
                        mGraphicLegendGridView.EditingValue = lPresenter.XOffset.ToString();
                    }
                    // 3.
                    else if (mActualColumn == mColActivate)
                    {
                        // remember the old value to determine a change
                        mOldActive = lPresenter.IsActive;
                    }
                    // 4.
                    else if (mActualColumn == mColColor)
                    {
                        // remember the old value to determine a change
                        mOldColor = lPresenter.SignalColor;
                    }
                }

                // Disabling context menu if an editor is active for cell value editing
                if ((mGraphicLegendGridView.FocusedColumn == mColName) || (mGraphicLegendGridView.FocusedColumn == mColXOffset))
                {
                    // Editing text needs the clipboard keys for the editor itself, so the
                    // row-level menu commands are turned off until HiddenEditor turns them back
                    // on.
                    mMenuItemRemove.Enabled = false;
                    mMenuItemSelectAll.Enabled = false;
                    mMenuItemCopy.Enabled = false;
                    mMenuItemCut.Enabled = false;
                    mMenuItemPaste.Enabled = false;
                }
            }

            mKeyboardNavigationService.GridViewShownEditor();
        }


        /// <summary>
        /// Handles the end of editing
        /// 1. If the name has been edited the new name is taken over and reported to the parent GraphicView.
        /// 4. If the color has been changed the new color is reported to the parent GraphicView.
        /// 
        /// Enables the context menu again.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_HiddenEditor(System.Object sender, System.EventArgs e)
        {

            if (this.mGraphicLegendGridView.SelectedRowsCount > 0)
            {
                // get the legendpresenter which represented the actual line.
                LegendPresenter lPresenter = this.mGraphicLegendGridView.GetRow(mGraphicLegendGridView.GetSelectedRows()[0]) as LegendPresenter;
                if (lPresenter != null)
                {
                    // 1.
                    if (mActualColumn == mColName)
                    {
                        // Name holds the edited text and NamePart1 holds the stored name. A rename
                        // is reported only when they differ.
                        if (lPresenter.Name != lPresenter.NamePart1)
                        {
                            // get back if input value is different to default value
                            // change spaces with underscores
                            lPresenter.NamePart1 = lPresenter.Name.Replace(' ', '_').Replace(System.Environment.NewLine, "_").Replace('\n', '_');
                            this.mGraphicView.NameChanged(lPresenter.NamePart1, mGraphicLegendGridView.GetSelectedRows()[0]);
                        }
                        // The shortened display depends on the name, so it is recomputed after
                        // every name edit, even when nothing changed.
                        SetSignalNameShortening();
                        mGraphicLegendGridView.RefreshEditor(true);
                    }
                    // 4.
                    else if ((mActualColumn == mColColor) && (mOldColor != lPresenter.SignalColor))
                    {
                        this.mGraphicView.SignalColorChanged(lPresenter.SignalColor, this.mGraphicLegendGridView.GetSelectedRows()[0]);
                    }
                }
            }

            // check for name and xoffset -> enable context menu
            if ((mGraphicLegendGridView.FocusedColumn == mColName) || (mGraphicLegendGridView.FocusedColumn == mColXOffset))
            {
                mMenuItemRemove.Enabled = true;
                mMenuItemSelectAll.Enabled = true;
                mMenuItemCopy.Enabled = true;
                mMenuItemCut.Enabled = true;
                mMenuItemPaste.Enabled = true;
            }
        }

        /// <summary>
        /// To avoid double display of color information
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mGraphicLegendGridView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == mColColor)
            {
                // The colour cell shows only its swatch. Blank text stops the colour value from
                // also being written as text.
                e.DisplayText = "";
            }

        }

        /// <summary>
        /// This methode is called when any of the rows in thegrid gets selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mGraphicLegendGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (mSelectProgrammatically)
            {
                return;
            }

            // The focused row can't be outselected
            if (mGraphicLegendGridView.GetSelectedRows().Length == 0)
            {
                // The focused row can never be left unselected. An empty selection is reverted by
                // reselecting the focused row.
                mGraphicLegendGridView.InvertRowSelection(mGraphicLegendGridView.FocusedRowHandle);
                return;
            }

            // Not the first line ?
            if (e.ControllerRow == mGraphicLegendGridView.FocusedRowHandle &&
                mGraphicLegendGridView.IsRowSelected(e.ControllerRow) == false &&
                mGraphicLegendGridView.GetSelectedRows().Length > 0)
            {
                mGraphicLegendGridView.BeginUpdate();
                //dragging the selection shouldn't scroll the grid, hold current position
                int lTopRowIndex = mGraphicLegendGridView.TopRowIndex;
                // The focus moved onto a row that was just deselected, so it is moved to the first
                // remaining selected row. TopRowIndex is saved and restored so that changing the
                // focus does not scroll the grid.
                mGraphicLegendGridView.FocusedRowHandle = mGraphicLegendGridView.GetSelectedRows()[0];
                mGraphicLegendGridView.TopRowIndex = lTopRowIndex;
                mGraphicLegendGridView.EndUpdate();
            }

            // Move group to signal
            if (mGraphicLegendGridView.FocusedRowHandle != int.MinValue && mGraphicLegendGridView.FocusedRowHandle < 0 && !mIgnoreUpdate)
            {
                mSelectProgrammatically = true;
                int lParentRow = mGraphicLegendGridView.FocusedRowHandle;
                for (int i = 0, cnt = mGraphicLegendGridView.GetChildRowCount(lParentRow); i < cnt; ++i)
                {
                    int lChildRow = mGraphicLegendGridView.GetChildRowHandle(lParentRow, i);
                    mGraphicLegendGridView.SelectRow(lChildRow);
                }
                mSelectProgrammatically = false;
            }

            mGroupingUtils.SelectionChanged(sender, e);

            // Signal color is shown on focused/selected rows only
            for (int i = 0; i < mLegendList.Count; ++i)
            {
                int lRowHandle = mGraphicLegendGridView.GetRowHandle(i);
                // The colour swatch is drawn only for selected rows, unless mShowColorsAlways is
                // set. Only rows whose state changed are refreshed.
                bool lShow = mShowColorsAlways || mGraphicLegendGridView.IsRowSelected(lRowHandle);
                if (mLegendList[i].ShowColor != lShow)
                {
                    // update colors of selected rows
                    mLegendList[i].ShowColor = lShow;
                    mGraphicLegendGridView.RefreshRowCell(lRowHandle, mColColor);
                }
            }

            // During a drop, mIgnoreUpdate suppresses selection reports, so the view is not told
            // about the intermediate selections the drop causes.
            if (!mIgnoreUpdate)
            {
                System.Collections.Generic.List<int> lShowRows = new List<int>();
                foreach (int lRow in mGraphicLegendGridView.GetSelectedRows())
                {
                    lShowRows.Add(lRow);
                }
                this.mGraphicView.SelectedSymbolsChanged(ref lShowRows);
            }
        }


        /// <summary>
        /// Reports a changed visibility of a column to the parent GraphicView.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_ColumnPositionChanged(object sender, EventArgs e)
        {
            if (initializing == false)
            {
                GridColumn lCol = sender as GridColumn;
                // The AbsoluteIndex is checked against mColumnVisible. A visibility change is
                // reported only when it differs from the last known state.
                if (lCol != null && lCol.AbsoluteIndex >= 0 && lCol.AbsoluteIndex < mColumnVisible.Count &&
                        lCol.Visible != mColumnVisible[lCol.AbsoluteIndex])
                {
                    mColumnVisible[lCol.AbsoluteIndex] = lCol.Visible;
                    mGraphicView.ColumnVisibleChanged(lCol.AbsoluteIndex);
                }
            }
        }

        /// <summary>
        /// Handle the event raised when an object is dragged over the View.
        /// Coulumn fixing to avoid changing absolute position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mGraphicLegendGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            GridColumn lCol = e.DragObject as GridColumn;
            // Columns cannot be dropped into the first three positions, so the fixed leading
            // columns keep their absolute order.
            if (lCol != null && e.DropInfo.Index < 3 && e.DropInfo.Index >= 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        /// <summary>
        /// This method chooses the editor to be shown and remembers the edited column.
        /// 
        /// if the name cell is chosen
        /// =================
        /// the text editor is used for the cell name.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // mActualColumn is recorded here because ShownEditor, HiddenEditor and the Escape
            // handling all branch on it.
            mActualColumn = e.Column;
            if (e.Column == mColName)
            {
                e.RepositoryItem = mRepItemTextEdit;
            }
        }


        /// <summary>
        /// Used to save the memory by adjusting editors of row cells and only when needed.
        /// Use special combo box editor with checkbox for x-signals
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column == mColActivate)
            {
                int lDataIndex = mGraphicLegendGridView.GetDataSourceRowIndex(e.RowHandle);
                // The data index is checked against the list, because the handle may not map to a
                // current row while the list changes.
                if (lDataIndex >= 0 && lDataIndex < mLegendList.Count)
                {
                    LegendPresenter lPresenter = mLegendList[lDataIndex];
                    if (lPresenter.IsXSignal)
                    {
                        e.RepositoryItem = mRepItemImageComboBox;
                    }
                }
            }
        }


        /// <summary>
        /// CheckedChanged only works for enter, we need the click event for mousedown
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mRepItemCheckEditActivate_EditValueChanged(System.Object sender, System.EventArgs e)
        {

            // The value is posted at once, so a single click on the check box raises
            // CellValueChanged without waiting for the editor to close.
            mGraphicLegendGridView.PostEditor();
        }

        /// <summary>
        /// Needed to register the user click to close the color dropdown with a new signal color selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mRepItemColorEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The colour is posted as soon as it is picked, so closing the drop-down commits the
            // new colour.
            mGraphicLegendGridView.PostEditor();
        }


        /// <summary>
        /// Configure behaviour of the timeinfo text box to allow dragging
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mTbTimeInfo_Click(object sender, System.EventArgs e)
        {
            TextBox lTextBox = sender as TextBox;
            if (lTextBox != null)
            {
                // Selection is cleared on each click and move, so the text box never holds a
                // selection and a mouse drag does not select text.
                lTextBox.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Configure behaviour of the timeinfo text box to allow dragging
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mTbTimeInfo_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            TextBox lTextBox = sender as TextBox;
            if (lTextBox != null)
            {
                lTextBox.SelectionLength = 0;
            }
        }


        /// <summary>
        /// Hides all items of the column menu except the filter and the ungroup item.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
            {
                // Items are matched by their localized captions, so the filter and ungroup entries
                // stay visible in any UI language.
                foreach (DevExpress.Utils.Menu.DXMenuItem lItem in e.Menu.Items)
                {
                    if (
                        lItem.Caption != DevExpress.XtraGrid.Localization.GridLocalizer.Active.GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnFilter)
                        &&
                        lItem.Caption != DevExpress.XtraGrid.Localization.GridLocalizer.Active.GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnUnGroup)
                       )
                    {
                        lItem.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the legend panel to outer ends of parent so it's exactly on the inner end of the form
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void LegendPanel_DockChanged(object sender, System.EventArgs e)
        {
            this.SetTextPosition(this.Dock == System.Windows.Forms.DockStyle.Bottom);

            //set width and height to sensible values
            if (this.Parent != null)
            {
                if (this.Dock == System.Windows.Forms.DockStyle.Bottom)
                {
                    // A height of 0 or the full parent height is treated as unset. Docked at the
                    // bottom, the panel takes a third of the parent. Example: a 600 px parent
                    // gives 200 px.
                    if (this.Height == 0 || this.Height == this.Parent.Height)
                    {
                        this.Height = this.Parent.Height / 3;
                        return;
                    }
                }
                // Width falls back to a fifth of the parent width. Example: a 1000 px parent gives
                // 200 px.
                if (this.Width == 0 || this.Width == this.Parent.Width)
                    this.Width = this.Parent.Width / 5;
            }
        }

        /// <summary>
        /// Unset focus column to avoid drawing of editor if mouse is moved out of legend panel 
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_LostFocus(object sender, EventArgs e)
        {
            // Clearing the focused column stops an editor from being drawn after focus leaves the
            // grid.
            this.mGraphicLegendGridView.FocusedColumn = null;
        }


        /// <summary>
        /// This is necessary for determine the visible range
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            if (e.Column == mColName)
            {
                SetSignalNameShortening();
            }
        }


        /// <summary>
        /// Load event of grid control
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_Load(System.Object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// Show Options dialog on double click on grid background.
        /// Double click on rows / columns has no effect.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void mGraphicLegendGridControl_DoubleClick(System.Object sender, System.EventArgs e)
        {
            // don't show on datarows / groups / columns
            Point p = mGraphicLegendGridControl.PointToClient(MousePosition);
            GridHitInfo hi = this.mGraphicLegendGridView.CalcHitInfo(p);
            if (hi != null)
            {
                // Double clicks on cells and headers keep their grid meaning. Only the background
                // opens the configuration dialog.
                if (hi.HitTest == GridHitTest.RowCell || hi.HitTest == GridHitTest.Column)
                {
                    return;
                }
            }

            // show
            mGraphicView.ShowConfigDialog();
        }

        /// <summary>
        /// Shows the Tootltip for the Selected Signal Name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowTooltip(Object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {

            GridHitInfo lHitInfo = this.mGraphicLegendGridView.CalcHitInfo(e.ControlMousePosition);
            if ((lHitInfo.InRowCell == true) && (lHitInfo.Column == this.mColName) )
            {

                LegendPresenter lPresenter = this.mGraphicLegendGridView.GetRow(lHitInfo.RowHandle) as LegendPresenter;
                if (lPresenter == null)
                    return;

                // A tooltip is shown only when both the name and the tooltip text exist, so there
                // are no empty tips.
                if (lPresenter.Name != null && lPresenter.Tooltip != null)
                {
                    e.Info = new DevExpress.Utils.ToolTipControlInfo(lHitInfo.RowHandle, lPresenter.Tooltip);
                }

            }
        }


        /// <summary>
        /// Handling an incoming drag-enter on the time info. Only file drops are accepted.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void TimeInfo_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            mFileDrag = false;
            IDataObject lDataObject = e.Data;
            e.Effect = DragDropEffects.None;
            mGroupingUtils.ExternalDragAllowed = false;

            // check for filedrop
            if (lDataObject != null && e.Data is System.Windows.Forms.DataObject &&
                ((System.Windows.Forms.DataObject)e.Data).ContainsFileDropList())
            {
                if (mGraphicView.CanDrop(lDataObject))
                {
                    e.Effect = DragDropEffects.Copy;
                    mFileDrag = true;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                    mFileDrag = false;
                }
            }
        }


        /// <summary>
        /// Handling an incoming drag-drop on the time info.
        /// </summary>
        /// <param name="sender">Object the triggers this message.</param>
        /// <param name="e">Event arguments.</param>
        private void TimeInfo_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // mRightMouseDrag was set by the last DragOver on the grid. The time info has no
            // DragOver, so the value it passes on may be from an earlier drag.
            mIgnoreUpdate = true;

            if (mFileDrag)
            {
                mGraphicView.Drop(e.Data, mRightMouseDrag);
                mFileDrag = false;
            }

            mIgnoreUpdate = false;
        }

    }

}
