/*
 * Handles the packet grid's editing, drawing and transmit events, the function set filter and its
 * keyboard shortcuts, and the validation and resending of changed packets. Rows live in
 * mPacketGridRows and tree rows in mFSTreeRows. mInvalidMessages maps a packet's KeyIdx to the
 * function set addresses that failed validation. ValidateChangedPackets fills and clears that map,
 * and the transmit handlers, cell painting and SendChangedPackets read it to refuse, flag or skip
 * invalid packets. Editor values are committed to the row objects with
 * CloseEditor/UpdateCurrentRow before the rows are read. Any change to transmit state goes to
 * mSignalManager before SendPacketRow is called.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;
using JaldaNex.AFDX.IG.Bindings;
using JaldaNex.AFDX.IG.COMdbAccess;
using JaldaNex.AFDX.IG.Properties;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraGrid.Localization;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;

namespace JaldaNex.AFDX.IG
{
    /// <summary>
    /// Main Block Window
    /// </summary>
    public partial class AFDXIGBlockWnd : System.Windows.Forms.UserControl
    {
        #region Packet Grid Events

        #region Custom Edit Control Assignment
        /// <summary>
        /// Assigns repository items for grid cells
        /// </summary>
        private void GridViewPackets_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // The transmit editor depends on the packet. Cyclic packets get the start/stop button
            // editor, non-cyclic ones a single transmit button, and rows without a DbcPacket an
            // empty editor so nothing can be pressed. If the row is not an AFDXPacketGridRow, the
            // column's default editor is left in place.
            if (e.Column == this.colTransmit)
            {
                var row = gridViewPackets.GetRow(e.RowHandle) as AFDXPacketGridRow;
                if (row != null)
                {
                    if (row.DbcPacket != null)
                    {
                        if (row.DbcPacket.Cyclic)
                            e.RepositoryItem = reposItemButtonStartStop;
                        else
                            e.RepositoryItem = reposItemTransmitButton;
                    }
                    else
                        e.RepositoryItem = reposItemEmptyEditor;
                }
            }
            if (e.Column == this.colSignalUpdate)
            {
                // The empty editor is the default here. It is replaced by the checkbox only for
                // cyclic packets, so non-cyclic and packet-less rows show nothing in this column.
                e.RepositoryItem = reposItemEmptyEditor;
                var row = gridViewPackets.GetRow(e.RowHandle) as AFDXPacketGridRow;
                if (row != null && row.DbcPacket != null)
                {
                    if (row.DbcPacket.Cyclic)
                        e.RepositoryItem = reposItemSigUpdateCheck;
                }
            }
        }
        #endregion Custom Edit Control Assignment

        private void ReposItemSigUpdateCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Closing the editor and updating the row commits the new checkbox state to the row
            // object. Without this, SignalUpdate below would still hold the previous value.
            gridViewPackets.CloseEditor();
            gridViewPackets.UpdateCurrentRow();
            if (gridViewPackets.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                var row = gridViewPackets.GetRow(gridViewPackets.FocusedRowHandle) as AFDXPacketGridRow;
                // A packet is sent only when the box becomes checked; unchecking sends nothing.
                if (row != null && row.SignalUpdate)
                    SendPacketRow(row);
            }
        }

        private void ReposItemButtonStartStop_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Button index 0 is start, 1 is stop and 2 is single shot. Any other index leaves all
            // three flags false, so the row is still reported and sent with SingleShotPending
            // cleared.
            bool startTransmit = e.Button.Index == 0;
            bool stopTransmit = e.Button.Index == 1;
            bool singleShotPending = e.Button.Index == 2;
            gridViewPackets.CloseEditor();
            // Clearing the focused column moves focus off the button cell, so the next press is
            // handled as a new edit.
            gridViewPackets.FocusedColumn = null;
            var row = gridViewPackets.GetRow(gridViewPackets.FocusedRowHandle) as AFDXPacketGridRow;
            if (row != null)
            {
                // Pressing start on a row that is already transmitting returns at once, without
                // notifying the signal manager or sending anything.
                if (startTransmit)    //on Send
                {
                    if (row.Transmit)   //already transmitting
                        return;
                    else
                        row.Transmit = true;
                }
                // Pressing stop on a row that is already stopped returns at once.
                if (stopTransmit)  //on Stop
                {
                    if (row.Transmit)
                        row.Transmit = false;
                    else
                        return; //already stopped
                }
                // This flag is rewritten on every press, so a start or stop press clears any
                // pending single shot.
                row.SingleShotPending = singleShotPending;
                // A row whose KeyIdx is in mInvalidMessages cannot transmit. For example, start on
                // an invalid row first sets Transmit to true, then resets both flags here, redraws
                // the row and shows the packet name with the stored ErrorDescription. Stop on an
                // invalid row passes through, because both flags are already false.
                if (mInvalidMessages.ContainsKey(row.KeyIdx))
                {
                    if (row.Transmit || row.SingleShotPending)
                    {
                        row.Transmit = false;
                        row.SingleShotPending = false;
                        gridViewPackets.RefreshRow(gridViewPackets.FocusedRowHandle);
                        mBlock.ReportErrorModal(string.Format(Resources.RID_STR_FMT_NOTTRASMITTABLE, row.PacketName) + System.Environment.NewLine + System.Environment.NewLine + row.ErrorDescription, true);
                        return;
                    }
                }
            }
            // The signal manager receives the changed row together with the full row list.
            mSignalManager.OnPacketChange(row, mPacketGridRows);
            gridViewPackets.UpdateCurrentRow();
            // The redraw triggers CustomDrawCell again, which enables or disables the start and
            // stop buttons from the new Transmit value.
            gridViewPackets.InvalidateRow(gridViewPackets.FocusedRowHandle);        //Redraw the row to update the Button label.
            gridViewPackets.FocusedColumn = null;
            // This point is reached for a start, stop or single shot press, so a stop is sent as
            // well.
            if (row != null)
                SendPacketRow(row);
        }

        #region Custom Drawing
        private void GridViewPackets_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            //Change row color for checkbox
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cellInfo = (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo)e.Cell;
            // In the index column, the check editor shows its error icon when the row's KeyIdx is
            // listed in mInvalidMessages.
            if (e.Column == this.colIdx)
            {
                CheckEditViewInfo selectViewInfo = cellInfo.ViewInfo as CheckEditViewInfo;
                if (selectViewInfo != null)
                {
                    var row = gridViewPackets.GetRow(e.RowHandle) as AFDXPacketGridRow;
                    var hasConflicts = mInvalidMessages.ContainsKey(row.KeyIdx);

                    selectViewInfo.ErrorIcon = hasConflicts ? reposItemIdxKeyCheckEdit.PictureUnchecked : reposItemIdxKeyCheckEdit.PictureUnchecked;
                    selectViewInfo.ShowErrorIcon = hasConflicts;
                    // The error icon changes the layout, so the view info is recalculated before
                    // the caption and glyph are adjusted.
                    selectViewInfo.CalcViewInfo(e.Graphics);    //need redo calc in order to show or hide error icon

                    selectViewInfo.CheckInfo.Caption = e.CellValue.ToString();                //recalc info
                    // An empty glyph rectangle leaves no area for the check glyph, so the caption
                    // text fills the cell.
                    selectViewInfo.CheckInfo.GlyphRect = new Rectangle();           //Do the drawing, later
                }
            }
            // While a measurement runs, the description text is drawn in grey.
            if (e.Column == this.colPacketDescr)
            {
                TextEditViewInfo selectViewInfo = cellInfo.ViewInfo as TextEditViewInfo;
                if (selectViewInfo != null)
                {
                    cellInfo.Appearance.ForeColor = mMeasurementRunning ? System.Drawing.Color.DimGray : System.Drawing.Color.Black;
                }
            }
            // While a measurement runs, channel and line cells are greyed and their drop-down
            // button is drawn disabled. This only affects painting.
            if ((e.Column == this.colAfdxChannel) || (e.Column == this.colLine))
            {
                ComboBoxViewInfo selectViewInfo = cellInfo.ViewInfo as ComboBoxViewInfo;
                if (selectViewInfo != null)
                {
                    cellInfo.Appearance.ForeColor = mMeasurementRunning ? System.Drawing.Color.DimGray : System.Drawing.Color.Black;
                    selectViewInfo.RightButtons[0].State = mMeasurementRunning ? DevExpress.Utils.Drawing.ObjectState.Disabled : DevExpress.Utils.Drawing.ObjectState.Normal;
                }
                if (e.Column == this.colAfdxChannel)        //To highlight AFDX invalid cells
                {
                    // The cell value is unboxed as uint, so the column must hold uint values. It
                    // is compared with the number of AFDX channels in the configuration. For
                    // example, with 2 channels, a value of 3 is painted in mColorInvalidMsg, while
                    // 1 or 2 stay white.
                    uint value = (uint)e.CellValue;
                    var nrAFDX = (ushort)mBlock.CANwinApp.Configuration.GetChannels(BusType.BusType_AFDX);
                    cellInfo.Appearance.BackColor = value > nrAFDX ? mColorInvalidMsg : System.Drawing.Color.White;
                }
            }
            if (e.Column == this.colTransmit)
            {
                // Start (button 0) is disabled while transmitting and stop (button 1) is enabled
                // only while transmitting. This matches the early returns in
                // ReposItemButtonStartStop_ButtonPressed.
                if (cellInfo.Editor == reposItemButtonStartStop)
                {
                    ButtonEditViewInfo selectViewInfo = cellInfo.ViewInfo as ButtonEditViewInfo;
                    if (selectViewInfo != null)
                    {
                        var cellTransmit = (bool)gridViewPackets.GetRowCellValue(e.RowHandle, this.colTransmit);
                        selectViewInfo.RightButtons[0].State = cellTransmit ? DevExpress.Utils.Drawing.ObjectState.Disabled : DevExpress.Utils.Drawing.ObjectState.Normal;
                        selectViewInfo.RightButtons[1].State = cellTransmit ? DevExpress.Utils.Drawing.ObjectState.Normal : DevExpress.Utils.Drawing.ObjectState.Disabled;
                    }
                }
                // The one-shot transmit button of non-cyclic packets is always drawn enabled.
                if (cellInfo.Editor == reposItemTransmitButton)
                {
                    ButtonEditViewInfo selectViewInfo = cellInfo.ViewInfo as ButtonEditViewInfo;
                    if (selectViewInfo != null)
                    {
                        selectViewInfo.RightButtons[0].State = DevExpress.Utils.Drawing.ObjectState.Normal;
                    }
                }

            }
            e.Handled = false;    //allow default painting
        }
        #endregion Custom Drawing        

        private void ReposItemComboBoxAFDXLineEditor_EditValueChanged(object sender, EventArgs e)
        {
            // The combo selection is committed to the row as soon as it changes, not when the cell
            // is left.
            gridViewPackets.CloseEditor();
            gridViewPackets.UpdateCurrentRow();
        }

        private void ReposItemComboBoxAFDXChannel_EditValueChanged(object sender, EventArgs e)
        {
            // The channel combo is committed to the row immediately, like the line combo above.
            gridViewPackets.CloseEditor();
            gridViewPackets.UpdateCurrentRow();
        }

        private void ReposItemDescription_Leave(object sender, EventArgs e)
        {
            // PostEditor saves the typed description to the row when the editor loses focus.
            gridViewPackets.PostEditor();
        }
        #endregion

        #region Configuration Control
        /// <summary>
        /// Clears the configuration.
        /// </summary>
        private void ToolStripTopBtnConfigNew_Click(object sender, System.EventArgs e)
        {
            // The signal manager is cleared first, then the packet, tree and signal row lists. The
            // grids and tree are refreshed afterwards so they stop showing removed rows, and the
            // block is marked as modified.
            mSignalManager.ClearConfiguration();
            mPacketGridRows.Clear();
            mFSTreeRows.Clear();
            mSignalGridRows.Clear();
            //Update all Grid
            gridViewPackets.RefreshData();
            mFSTree.RefreshDataSource();
            gridViewSignals.RefreshData();
            mBlock.SetModifiedFlag();
        }

        #endregion Configuration Control

        #region Function Set Selector

        /// <summary>
        /// Clears the function set filter.
        /// </summary>
        private void ButtonClearFSFilter_Click(object sender, System.EventArgs e)
        {
            funcSetTreeFSFilterCombo.Text = string.Empty;
            // Filtering is switched on only for the FilterNodes call, so the tree is re-filtered
            // with the emptied text and filtering is left off. The signal filter is then rebuilt
            // to match.
            this.mFSTree.OptionsBehavior.EnableFiltering = true;
            this.mFSTree.FilterNodes();
            this.mFSTree.OptionsBehavior.EnableFiltering = false;
            RebuildSignalFilter();
            this.gridViewSignals.RefreshData();
        }

        /// <summary>
        /// Adds the filter list a new entry.
        /// </summary>
        private void FuncSetTreeFSFilterCombo_Leave(object sender, System.EventArgs e)
        {
            string currentText = this.funcSetTreeFSFilterCombo.Text;
            // On leaving the combo, non-empty text is added as a history entry. Empty text and
            // text already in the list are not added.
            if ((currentText.Length > 0) && (!this.funcSetTreeFSFilterCombo.Items.Contains(currentText)))
            {
                this.funcSetTreeFSFilterCombo.Items.Add(currentText);
            }
        }

        private void FuncSetTreeFSFilterCombo_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Do Nothing, but this event has to be handled, otherwise Drop-Down current selection 
            //    event is not reported via SelectedValueChanged event
            //    Empty eventhandler avoids du[plicate event firing ]
        }

        private void FuncSetTreeFSFilterCombo_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Filtering is switched on for the FilterNodes call and stays on afterwards only if
            // the combo holds text. An empty selection therefore leaves the tree unfiltered.
            this.mFSTree.OptionsBehavior.EnableFiltering = true;
            this.mFSTree.FilterNodes();

            this.mFSTree.OptionsBehavior.EnableFiltering = (funcSetTreeFSFilterCombo.Text.Length > 0);
            
            this.RebuildSignalFilter();
            this.gridViewSignals.RefreshData();
            
        }

        private void SignalGridKeyUp(object sender, KeyEventArgs e)
        {
            AFDXDBConst.FSValues values = AFDXDBConst.FSValues.ND;
            // A recognised shortcut applies the function set value to the selected signals. Only
            // the focused tree node is redrawn afterwards.
            if (IsFSValuesKeybdShortCut(e, ref values))
            {
                ChangeFSValueSelectedSignals(values);
                if (this.mFSTree.FocusedNode != null)
                {
                    this.mFSTree.RefreshNode(this.mFSTree.FocusedNode);
                }
            }
        }

        private void FSTree_KeyUp(object sender, KeyEventArgs e)
        {
            AFDXDBConst.FSValues values = AFDXDBConst.FSValues.ND;
            // The shortcut changes the selected tree nodes. The whole signal grid is refreshed
            // only when a tree node has focus.
            if (IsFSValuesKeybdShortCut(e, ref values))
            {
                ChangeSelectedFSTreeStatesTo(values);
                if (this.mFSTree.FocusedNode != null)
                {
                    this.mFSTree.RefreshNode(this.mFSTree.FocusedNode);
                    // Other signals may be affected by changes, recalc of all visible rows is required
                    this.mSignalGrid.RefreshDataSource();
                }
            }
        }

        /// <summary>
        /// Ctrl+Alt+D, N, F and C map to ND, NO, FT and NCD. Shift is not checked, so
        /// Ctrl+Alt+Shift+D also matches. On false, funcSetValue keeps the value the caller passed
        /// in.
        /// </summary>
        private bool IsFSValuesKeybdShortCut(KeyEventArgs e, ref AFDXDBConst.FSValues funcSetValue)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.D && e.Control && e.Alt)  // Control + Alt + D
            {
                funcSetValue = AFDXDBConst.FSValues.ND;
                return true;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.N && e.Control && e.Alt)  // Control + Alt + N
            {
                funcSetValue = AFDXDBConst.FSValues.NO;
                return true;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.F && e.Control && e.Alt)  // Control + Alt + F
            {
                funcSetValue = AFDXDBConst.FSValues.FT;
                return true;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.C && e.Control && e.Alt)  // Control + Alt + C
            {
                funcSetValue = AFDXDBConst.FSValues.NCD;
                return true;
            }

            return false;
        }

        #endregion

        private List<string> ValidateChangedPackets(List<string> packetUIDs)
        {
            // Pairing every row with every UID and keeping matching KeyUIDs selects the rows whose
            // KeyUID is in packetUIDs, in grid order. The cost is rows times UIDs. A UID listed
            // twice yields the row twice, so it is validated twice.
            var changedRows = mPacketGridRows
                .SelectMany(row => packetUIDs, (row, uniqueID) => new { row = row, uniqueID = uniqueID }) //All possible combinations
                .Where(e => e.row.KeyUID == e.uniqueID)
                .Select(e => e.row)
                .ToList();

            foreach (var row in changedRows)
            {
                // funcSets and status are created fresh for each row, so no messages carry over
                // between packets.
                var funcSets = new Dictionary<uint, string>();
                var status = new List<string>();
                var changed = false;
                // This query is lazy and is evaluated each time treeRows is enumerated below.
                var treeRows = mFSTreeRows.Where(r => r.KeyIdx == row.KeyIdx);

                // On failure, ValidateMessage fills status with text lines and funcSets with
                // messages keyed by function set address.
                if (!mSignalManager.ValidateMessage(row, ref funcSets, ref status, mBlock.BlockConfiguration.DefaultSourceIP))
                {
                    // An invalid packet loses signal update, so SendChangedPackets will not resend
                    // it either.
                    row.SignalUpdate = false;
                    row.ErrorDescription = String.Empty;

                    // Each line ends with "\n", and every line after the first gets another "\n"
                    // before it. For example, status ["A","B"] gives "A\n" and then "A\n\nB\n".
                    // Function set messages are appended the same way.
                    if (status.Count > 0)
                    {
                        //process status string
                        foreach (var line in status)
                        {
                            if (!String.IsNullOrEmpty(row.ErrorDescription))
                                row.ErrorDescription += "\n";
                            row.ErrorDescription += line + "\n";
                        }
                    }

                    foreach (var fs in funcSets)
                    {
                        if (!String.IsNullOrEmpty(row.ErrorDescription))
                            row.ErrorDescription += "\n";
                        row.ErrorDescription += fs.Value + "\n";
                    }

                    // The packet node receives the whole description and each function set node
                    // receives only its own message. Nodes whose address is not in funcSets keep
                    // their previous text.
                    foreach (var treeRow in treeRows)
                    {
                        if (treeRow is FSViewRowPacket)
                        {
                            treeRow.ErrorDescription = row.ErrorDescription;
                        }
                        else if(funcSets.ContainsKey(treeRow.FSAddress))
                        {
                            treeRow.ErrorDescription = funcSets[treeRow.FSAddress];
                        }
                    }
                    
                    List<uint> oldFuncSetAddresses = null;
                    List<uint> newFuncSetAddresses = funcSets.Keys.ToList();
                    // The row counts as changed when it was not listed before, or when its address
                    // list differs. SequenceEqual compares order as well as content.
                    if (mInvalidMessages.TryGetValue(row.KeyIdx, out oldFuncSetAddresses))
                    {
                        if (!oldFuncSetAddresses.SequenceEqual(newFuncSetAddresses))
                            changed = true;
                    }
                    else
                        changed = true;

                    // The stored address list replaces any earlier one for this KeyIdx.
                    mInvalidMessages[row.KeyIdx] = funcSets.Keys.ToList(); //add new errorneous funcSetAdresses
                }
                else
                {
                    // A valid packet clears every tree node's error and leaves mInvalidMessages.
                    // It counts as changed only if it was listed before.
                    foreach (var treeRow in treeRows)
                    {
                        treeRow.ErrorDescription = null;
                    }
                    //packet is okay, but could still have other eroneous funcset addresses left, remove all assigned to keyidx
                    if (mInvalidMessages.Remove(row.KeyIdx))
                    {
                        changed = true;
                    }
                }
                // The views are refreshed only when a row's invalid state changed. This happens
                // inside the loop, so it can run once per row.
                if (changed)
                {
                    gridViewPackets.RefreshData();
                    this.mFSTree.Refresh();
                }
            }
            // The input list is returned unchanged, so the result can be passed straight on, for
            // example to SendChangedPackets.
            return packetUIDs;
        }

        private void SendChangedPackets(List<string> packetUIDs)
        {
            // This uses the same UID match as ValidateChangedPackets, but keeps only rows that are
            // transmitting.
            var changedRows = mPacketGridRows
                .SelectMany(row => packetUIDs, (row, uniqueID) => new { row = row, uniqueID = uniqueID }) //All possible combinations
                .Where(e => e.row.KeyUID == e.uniqueID && e.row.Transmit)
                .Select(e => e.row)
                .ToList();

            foreach (var row in changedRows)
            {
                if (row.DbcPacket != null)
                {
                    // A row is resent only if it is valid, cyclic and has signal update enabled.
                    // Transmitting non-cyclic rows are not resent here.
                    if (!mInvalidMessages.ContainsKey(row.KeyIdx))
                    {
                        if (row.DbcPacket.Cyclic && row.SignalUpdate)
                            SendPacketRow(row);
                    }
                }
            }        
        }

        #region Handle Online Help

        private void AFDXIGBlockWnd_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // A fixed help topic number is passed to the block's online help.
            mBlock.CallOnlineHelp(3100u);
            // Mark event as processed, so it is not forwarded to the parent dialog
            hlpevent.Handled = true;
        }

        #endregion Handle Online Help

        private DevExpress.Utils.Menu.DXMenuItem GetXtraMenuItemByStringID(GridViewMenu menu, GridStringId id)
        {
            // Items are matched by caption against the active localizer's text for id, so the
            // match follows the current UI language. Returns null when no caption matches.
            foreach (DXMenuItem item in menu.Items)
            {
                if (item.Caption == GridLocalizer.Active.GetLocalizedString(id))
                {
                    return item;
                }
            }
            return null;
        }

        private DevExpress.Utils.Menu.DXMenuItem GetXtraMenuItemByStringID(TreeListMenu menu, GridStringId id)
        {
            // The same caption match is used for tree list menus, still with grid string ids.
            foreach (DXMenuItem item in menu.Items)
            {
                if (item.Caption == GridLocalizer.Active.GetLocalizedString(id))
                {
                    return item;
                }
            }
            return null;
        }

        private void GridViewAll_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Only column header menus are changed. Items the menu does not contain come back as
            // null and are skipped.
            if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
            {
                var removeColumnItem = this.GetXtraMenuItemByStringID(e.Menu, GridStringId.MenuColumnRemoveColumn);
                var bestFitItem = this.GetXtraMenuItemByStringID(e.Menu, GridStringId.MenuColumnBestFit);
                var bestFitAllItem = this.GetXtraMenuItemByStringID(e.Menu, GridStringId.MenuColumnBestFitAllColumns);
                var fieldChooserItem = this.GetXtraMenuItemByStringID(e.Menu, GridStringId.MenuColumnFieldList);

                List<DXMenuItem> items = new List<DXMenuItem>() { removeColumnItem, bestFitItem, bestFitAllItem, fieldChooserItem };

                foreach (var item in items)
                {
                    if (item != null)
                        item.Visible = false;
                }
            }
        }

        private void FSTree_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            // The remove column item is hidden for every tree menu type.
            var removeColumnItem = this.GetXtraMenuItemByStringID(e.Menu, GridStringId.MenuColumnRemoveColumn);
            if (removeColumnItem != null)
                removeColumnItem.Visible = false;
        }

        /// <summary>
        /// Stops the other message with same packetID from sending.
        /// </summary>
        /// <param name="newSenderRow">The new sender row.</param>
        /// <param name="stoppedRows">The stopped rows.</param>
        private void StopTransmissionOfSameMessage(AFDXPacketGridRow newSenderRow, ref List<AFDXPacketGridRow> stoppedRows)
        {
            // Nothing happens for a missing row or a row without a DbcPacket.
            if (newSenderRow == null) return;
            if (newSenderRow.DbcPacket == null) return;
            // Rows match by equal PacketID or equal PacketName. The list includes newSenderRow
            // itself, which is skipped in the loop.
            var otherRows = mPacketGridRows.Where(row => row.PacketID == newSenderRow.PacketID || row.PacketName.Equals(newSenderRow.PacketName)).ToList();

            if (otherRows.Count > 0)
            {
                foreach (var row in otherRows)
                {
                    // Only rows on the same AFDX channel are stopped; the same packet on another
                    // channel keeps transmitting.
                    if (row != newSenderRow && row.AfdxChannel == newSenderRow.AfdxChannel)
                    {
                        bool rowTransmit = row.Transmit;
                        if (rowTransmit)
                        {
                            row.Transmit = false;
                            // Each stopped row is added to the caller's list and reported to the
                            // signal manager.
                            stoppedRows.Add(row);
                            mSignalManager.OnPacketChange(row, mPacketGridRows);
                        }
                    }
                }
                // The whole view is repainted so stopped rows show their updated buttons. This
                // also runs when the only match is newSenderRow itself.
                gridViewPackets.Invalidate();
            }
        }
    }
}
