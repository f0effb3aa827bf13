/*
 * Draws and validates the AFDX packet grid, the signal grid and the FS tree, edits the default
 * source IP, and runs context-menu actions on several selected rows at once. The handlers share
 * mBlock (configuration and the modified flag), mSignalManager (tracks which packets changed) and
 * mPacketGridRows. Multi-select actions follow one order: change each selected row, report it
 * through mSignalManager.OnPacketChange, set the modified flag, then call RefreshData. Signal
 * value edits sit between BeginTrackingPacketChanges and EndTrackingPacketChanges. The keys that
 * call returns go to ValidateChangedPackets, and its result goes to SendChangedPackets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using JaldaNex.AFDX.IG.Bindings;
using JaldaNex.AFDX.IG.COMdbAccess;
using JaldaNex.AFDX.IG.Properties;
using JaldaNex.BasicTypes;

namespace JaldaNex.AFDX.IG
{
    /// <summary>
    /// Window of the simulation block
    /// </summary>
    public partial class AFDXIGBlockWnd : UserControl
    {
        /// <summary>
        /// Custom drawing of grid columns.
        /// </summary>
        private void GridViewSignals_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // The "as" cast gives null for handles whose row object is not an AFDXSignalGridRow,
            // and those cells keep the grid's default drawing.
            AFDXSignalGridRow row = gridViewSignals.GetRow(e.RowHandle) as AFDXSignalGridRow;

            if (row == null)
            {
                return;
            }

            // A value counts as empty only when the FS value is NO and no text was entered;
            // constant signals never count as empty.
            bool signalHasEmptyValue = row.FSValue == AFDXDBConst.FSValues.NO && string.IsNullOrEmpty(row.SignalValue);
            if (row.Type == eAfdxSigtype.Constant)
            {
                signalHasEmptyValue = false;
            }

            // In the key index column the check editor is used only for its icon and caption: the
            // error icon shows the unchecked picture for empty values, and the caption shows the
            // cell value.
            if (e.Column == colKeyIdx)
            {
                GridCellInfo cellInfo = (GridCellInfo)e.Cell;
                CheckEditViewInfo viewInfo = cellInfo.ViewInfo as CheckEditViewInfo;

                if (viewInfo != null)
                {
                    // Adapt view infos Glyph and caption
                    viewInfo.ErrorIcon = signalHasEmptyValue ? reposItemIdxCheckEdit.PictureUnchecked : reposItemIdxCheckEdit.PictureChecked;
                    viewInfo.ShowErrorIcon = signalHasEmptyValue;
                    // Caption and glyph rectangle are assigned after CalcViewInfo, so they are
                    // applied to the computed layout. The empty GlyphRect keeps the check box
                    // itself from being drawn.
                    viewInfo.CalcViewInfo(e.Graphics);

                    viewInfo.CheckInfo.Caption = e.CellValue.ToString();
                    viewInfo.CheckInfo.GlyphRect = new Rectangle();
                }
            }

            if (e.Column == colSignalValue)
            {
                // The fill area is larger than the cell: Inflate(1, 2) then Offset(0, -1) turns
                // bounds (10, 20, 50, 18) into (9, 18, 52, 22) and then (9, 17, 52, 22).
                Rectangle r = e.Bounds;
                r.Inflate(1, 2);
                r.Offset(0, -1);

                // Out-of-range values only change the appearance colors; the handler does not mark
                // the event handled, so drawing continues with these colors.
                if (row.ValueOutOfRangeFlag)
                {
                    e.Appearance.BackColor = Color.PeachPuff; // out of limits
                    e.Appearance.ForeColor = Color.Black;
                }

                // Empty NO-state values are marked by filling the enlarged rectangle with
                // mEmptySigValNOStateBrush.
                if (signalHasEmptyValue)
                {
                    e.Cache.FillRectangle(mEmptySigValNOStateBrush, r);
                }
                else
                {
                    // This branch covers cells with no text that are not flagged as empty, such as
                    // constants or values whose FS state is not NO. They get placeholder text in
                    // mColorEmptySigVal instead of the brush.
                    if (string.IsNullOrEmpty(row.SignalValue))
                    {
                        // Our brush fails horribly in empty cells.
                        e.Appearance.ForeColor = mColorEmptySigVal;

                        switch (row.Type)
                        {
                            case eAfdxSigtype.Constant:
                            {
                                // Constants show nothing at all.
                                e.DisplayText = string.Empty;
                                return;
                            }

                            case eAfdxSigtype.Raw:
                            {
                                // Raw placeholders show one "00" per byte, with the byte count
                                // rounded up: a 12-bit signal gives (12 + 7) / 8 = 2 and shows "00
                                // 00". A bit count of 0 gives 0 bytes and an empty text.
                                uint bytesInValueSig = (row.DbcSig.Signal.Bitcount + 7) / 8;
                                e.DisplayText = string.Empty;

                                for (uint k = 0; k < bytesInValueSig; k++)
                                {
                                    e.DisplayText += "00";

                                    // A space goes between byte pairs but not after the last one.
                                    if (k != bytesInValueSig - 1)
                                    {
                                        e.DisplayText += " ";
                                    }
                                }

                                return;
                            }

                            default:
                            {
                                // Every other signal type shows a single "0" as placeholder.
                                e.DisplayText = "0";
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check to see that the control is of the proper type then pass off to the capable function to update
        /// the AFDX channel combo box with updated channe list.
        /// </summary>
        private void reposItemComboBoxAFDXChannel_QueryPopUp(object sender, CancelEventArgs e)
        {
            // The channel list is refreshed only when the sender is a ComboBoxEdit. The popup is
            // never cancelled either way.
            if (sender is ComboBoxEdit)
            {
                PublishConfigurationAfdxChannels((ComboBoxEdit)sender);
            }

            e.Cancel = false;
        }

        /// <summary>
        /// Event handler for popup preparation of tooltips for the packet and signal grid.
        /// </summary>
        private void toolTipCtrlMsgGrid_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // info stays null unless a data cell under the mouse maps to a row; e.Info is only
            // assigned when info is set, so other hits leave the event unchanged.
            ToolTipControlInfo info = null;

            if (e.SelectedControl == mSignalGrid)
            {
                // The view under the mouse is taken from the grid, and a null result, such as no
                // view at that point, ends the handler.
                GridView view = mSignalGrid.GetViewAt(e.ControlMousePosition) as GridView;

                if (view == null)
                {
                    return;
                }

                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

                // Only hits on row cells produce a tooltip; headers and empty areas do not.
                if (hitInfo.HitTest == GridHitTest.RowCell)
                {
                    AFDXSignalGridRow row = gridViewSignals.GetRow(hitInfo.RowHandle) as AFDXSignalGridRow;

                    if (row != null)
                    {
                        // The row object identifies the tooltip, the error description is its text.
                        info = new ToolTipControlInfo(row, row.ErrorDescription);
                    }
                }
            }

            if (e.SelectedControl == mPacketGrid)
            {
                GridView view = mPacketGrid.GetViewAt(e.ControlMousePosition) as GridView;

                if (view == null)
                {
                    return;
                }

                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

                if (hitInfo.HitTest == GridHitTest.RowCell)
                {
                    AFDXPacketGridRow row = gridViewPackets.GetRow(hitInfo.RowHandle) as AFDXPacketGridRow;

                    if (row != null)
                    {
                        // The packet's KeyUID identifies the tooltip, so all cells of one packet
                        // row share a single tooltip identity.
                        info = new ToolTipControlInfo(row.KeyUID, row.ErrorDescription);
                    }
                }
            }

            if (e.SelectedControl == mFSTree)
            {
                TreeListHitInfo hitInfo = mFSTree.CalcHitInfo(e.ControlMousePosition);

                // Any hit other than a cell, such as an expand button or empty space, returns
                // without a tooltip.
                if (hitInfo.HitInfoType != HitInfoType.Cell)
                {
                    return;
                }

                TreeListColumn treeListColumn = hitInfo.Column;
                if (treeListColumn != null)
                {
                    IFSTreeRow ifsTreeRow = mFSTree.GetDataRecordByNode(hitInfo.Node) as IFSTreeRow;
                    if (ifsTreeRow != null)
                    {
                        string description = ifsTreeRow.ErrorDescription;
                        // FS tree rows get a tooltip only when they have an error description.
                        if (!string.IsNullOrEmpty(description))
                        {
                            // Combine the node and column IDs to create a sufficiently unique ID.
                            object nodeID = hitInfo.Node.Id + "" + hitInfo.Column.VisibleIndex;
                            info = new ToolTipControlInfo(nodeID, description);
                        }
                    }
                }
            }

            if (info != null)
            {
                e.Info = info;
            }
        }

        private void timerMsgValidator_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Revalidates every packet. The invalid-message set and the change history are cleared
        /// first, every packet row's KeyUID is then queued, and the keys returned by
        /// EndTrackingPacketChanges are passed to ValidateChangedPackets.
        /// </summary>
        public void ValidateAllMessages()
        {
            mInvalidMessages.Clear();

            // Recheck all messages
            mSignalManager.ClearChangedPacketHistory();

            foreach (AFDXPacketGridRow row in mPacketGridRows)
            {
                mSignalManager.EnqueueChangedPacket(row.KeyUID);
            }

            // Update packet error flags
            this.ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges());
        }

        private void toolStripTopBtnStopSelectedPacketsClick(object sender, EventArgs e)
        {
            List<AFDXPacketGridRow> rows = new List<AFDXPacketGridRow>();

            // Nothing happens when GetSelectedPackets returns false, including the grid refresh.
            if (GetSelectedPackets(ref rows))
            {
                foreach (AFDXPacketGridRow row in rows)
                {
                    // Only rows that are transmitting and belong to a cyclic packet are stopped.
                    // Each one is sent with Transmit false before its change is reported to the
                    // signal manager.
                    if (row.Transmit && row.DbcPacket.Cyclic)
                    {
                        row.Transmit = false;
                        SendPacketRow(row);
                        mSignalManager.OnPacketChange(row, mPacketGridRows); // bind change to grid
                    }
                }

                // The modified flag depends on the selection count, so it is set even when no
                // selected row was actually stopped.
                if (rows.Count > 0)
                {
                    mBlock.SetModifiedFlag();
                }

                gridViewPackets.RefreshData(); // update TX checkbox value
            }
        }

        /// <summary>
        /// Set a default source IP value.
        /// </summary>
        private bool ApplyDefaultSourceIP(string userSrcIP)
        {
            // Works out the new default source IP. Non-empty text is parsed with StringToIPv4; on
            // success the parsed value is stored, otherwise the setting is left at 0 and false is
            // returned. Empty text sets 0 and counts as success. Either way, a change from the old
            // value causes every packet to be revalidated. Example: old value 0x0A000001 and text
            // that StringToIPv4 rejects give 0, return false, and trigger revalidation because the
            // value changed.
            bool wasParseSuccessful = false;
            uint oldSrcIp = mBlock.BlockConfiguration.DefaultSourceIP;

            if (userSrcIP.Length > 0)
            {
                // The setting is reset to 0 before parsing, so a parse failure leaves 0 and not
                // the previous address.
                mBlock.BlockConfiguration.DefaultSourceIP = 0;
                uint userSrcIp = 0;
                if (mBlock.StringToIPv4(userSrcIP, ref userSrcIp))
                {
                    mBlock.BlockConfiguration.DefaultSourceIP = userSrcIp;
                    wasParseSuccessful = true;
                }
            }
            else
            {
                wasParseSuccessful = true;
                mBlock.BlockConfiguration.DefaultSourceIP = 0;
            }

            // - revalidate all messages if the default source ip has changed
            if (oldSrcIp != mBlock.BlockConfiguration.DefaultSourceIP)
            {
                // Every packet key is passed straight to ValidateChangedPackets, bypassing the
                // signal manager's change tracking.
                this.ValidateChangedPackets(mPacketGridRows.Select(row => row.KeyUID).ToList());
            }

            return wasParseSuccessful;
        }

        /// <summary>
        /// Applies entered default source IP if its valid. Else resets text field and updates itself.
        /// </summary>
        private void ValidateApplyDefaultSourceIP()
        {
            // The old value is read before ApplyDefaultSourceIP overwrites it, so that a real
            // change can be detected.
            uint oldSrcIp = mBlock.BlockConfiguration.DefaultSourceIP;
            bool wasUserSrcIPValid = ApplyDefaultSourceIP(this.toolStripTopEditSrcIP.Text);

            // The block is marked modified only for a valid entry that changed the value. An
            // invalid entry that reset the setting to 0 does not set the flag.
            if (wasUserSrcIPValid && oldSrcIp != mBlock.BlockConfiguration.DefaultSourceIP)
            {
                mBlock.SetModifiedFlag();
            }

            // The icon, tooltip and hint text show whether the last entry parsed; a valid entry
            // gets an empty tooltip text.
            toolStripLabelExclamation.BackgroundImage = wasUserSrcIPValid ? Resources.ValidMsg : Resources.InvalidMsg;
            string toolTipText = wasUserSrcIPValid ? string.Empty : Resources.RID_STR_INVALIDDEFAULT_SRCIP_SYNTAX;
            toolTipController.SetToolTip(toolStripTopEditSrcIP.Control, toolTipText);
            toolTipController.ShowHint(toolTipText, toolStripTopEditSrcIP.Control, ToolTipLocation.Fixed);
        }

        /// <summary>
        /// Key up event
        /// </summary>
        private void toolStripTopEditSrcIP_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Return commits the text without leaving the field; leaving the field
            // commits it as well.
            if (e.KeyCode == Keys.Return)
            {
                ValidateApplyDefaultSourceIP();
            }
        }

        /// <summary>
        /// Leave event
        /// </summary>
        private void toolStripTopEditSrcIP_Leave(object sender, EventArgs e)
        {
            ValidateApplyDefaultSourceIP();
        }

        private void toolStripTopMenuUseSrcIPWhenUndefined_Click(object sender, EventArgs e)
        {
            // With OverrideSourceIP false, the menu button's caption is copied from the chosen
            // item so it shows the active mode.
            mBlock.BlockConfiguration.OverrideSourceIP = false;
            toolStripTopMenuSrcIP.Text = toolStripTopMenuSrcIPUseWhenUndefined.Text;
            mBlock.SetModifiedFlag();
        }

        private void toolStripTopMenuUseSrcIPOverrideAll_Click(object sender, EventArgs e)
        {
            // With OverrideSourceIP true, the caption again mirrors the chosen menu item.
            mBlock.BlockConfiguration.OverrideSourceIP = true;
            toolStripTopMenuSrcIP.Text = toolStripTopMenuSrcIPUseForAllMessages.Text;
            mBlock.SetModifiedFlag();
        }

        private void menuItemFSTreeExpandAll_Click(object sender, EventArgs e)
        {
            mFSTree.ExpandAll();
        }

        private void menuItemFSTreeExpandSelected_Click(object sender, EventArgs e)
        {
            // ExpandAll on each selected node opens its whole subtree.
            foreach (TreeListNode node in mFSTree.Selection)
            {
                node.ExpandAll();
            }
        }

        private void menuItemFSTreeCollapseAll_Click(object sender, EventArgs e)
        {
            mFSTree.CollapseAll();
        }

        private void menuItemFSTreeCollapseSelected_Click(object sender, EventArgs e)
        {
            foreach (TreeListNode node in mFSTree.Selection)
            {
                // Only each selected node's own Expanded flag is cleared; its descendants keep
                // their expansion state.
                node.Expanded = false;
            }
        }

        private void menuItemSetChannel_DropDownOpening(object sender, EventArgs e)
        {
            // The channel items are rebuilt each time the menu opens, so they match the current
            // channel count. Clearing first prevents duplicate items.
            menuItemSetChannel.DropDownItems.Clear();

            ushort channelCount = (ushort)mBlock.CANwinApp.Configuration.GetChannels(BusType.BusType_AFDX);

            for (ushort i = 0; i < channelCount; i++)
            {
                var item = menuItemSetChannel.DropDownItems.Add((i + 1).ToString());
                // i + 1u is a uint, so the boxed Tag unboxes correctly with the (uint) cast in
                // OnMultiSelectSetAfdxChannel. With 2 channels the items are "1" and "2", tagged
                // 1u and 2u.
                item.Tag = i + 1u;
                item.Click += new EventHandler(OnMultiSelectSetAfdxChannel);
                // Items stay visible but are disabled while a measurement runs.
                item.Enabled = !mMeasurementRunning;
            }
        }

        private void OnMultiSelectSetAfdxChannel(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            uint afdxChannel = (uint)item.Tag;

            // The tag is checked against the channel count at click time, which accepts 1 through
            // that count and rejects 0.
            if (afdxChannel > 0 && afdxChannel <= mBlock.CANwinApp.Configuration.GetChannels(BusType.BusType_AFDX))
            {
                List<AFDXPacketGridRow> rows = new List<AFDXPacketGridRow>();

                if (GetSelectedPackets(ref rows))
                {
                    foreach (AFDXPacketGridRow row in rows)
                    {
                        row.AfdxChannel = afdxChannel;
                        mSignalManager.OnPacketChange(row, mPacketGridRows); // bind change to grid
                    }

                    mBlock.SetModifiedFlag();
                    gridViewPackets.RefreshData(); // update changes to grid
                }
            }
        }

        private void menuItemSetLine_DropDownOpening(object sender, EventArgs e)
        {
            menuItemSetLine.DropDownItems.Clear();

            // One item per eLineCmd value, with the enum name as text. The Tag holds the enum
            // value itself, which OnMultiSelectSetLine unboxes.
            foreach (eLineCmd line in Enum.GetValues(typeof(eLineCmd)))
            {
                ToolStripItem item = menuItemSetLine.DropDownItems.Add(line.ToString());
                item.Tag = line;
                item.Click += OnMultiSelectSetLine;
                item.Enabled = !mMeasurementRunning;
            }
        }

        private void OnMultiSelectSetLine(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            eLineCmd line = (eLineCmd)item.Tag;

            List<AFDXPacketGridRow> rows = new List<AFDXPacketGridRow>();

            if (GetSelectedPackets(ref rows))
            {
                foreach (AFDXPacketGridRow row in rows)
                {
                    row.Line = line;
                    mSignalManager.OnPacketChange(row, mPacketGridRows); // bind change to grid
                }

                mBlock.SetModifiedFlag();
                gridViewPackets.RefreshData(); // update changes to grid
            }
        }

        private void menuItemSignalUpdateON_Click(object sender, EventArgs e)
        {
            OnMultiSelectSetSignalUpdate(true);
        }

        private void menuItemSignalUpdateOFF_Click(object sender, EventArgs e)
        {
            OnMultiSelectSetSignalUpdate(false);
        }

        /// <summary>
        /// Sets SignalUpdate to the given value on every selected packet, reporting each change
        /// before marking the block modified and refreshing the grid.
        /// </summary>
        private void OnMultiSelectSetSignalUpdate(bool updateEnabled)
        {
            List<AFDXPacketGridRow> rows = new List<AFDXPacketGridRow>();

            if (GetSelectedPackets(ref rows))
            {
                foreach (AFDXPacketGridRow row in rows)
                {
                    row.SignalUpdate = updateEnabled;
                    mSignalManager.OnPacketChange(row, mPacketGridRows); // bind change to grid
                }

                mBlock.SetModifiedFlag();
                gridViewPackets.RefreshData(); // update TX checkbox value
            }
        }

        /// <summary>
        /// Opens the grid's context menu just below the focused cell, at its left edge. Without a
        /// focused row and column it opens at the grid's top-left corner. If the focused cell has
        /// no cell info, no menu is shown.
        /// </summary>
        private void ShowContextMenuAtFocusedCell(GridView view)
        {
            var viewInfo = (GridViewInfo)view.GetViewInfo();

            if (view.FocusedRowHandle != GridControl.InvalidRowHandle && view.FocusedColumn != null)
            {
                GridCellInfo cellInfo = viewInfo.GetGridCellInfo(view.FocusedRowHandle, view.FocusedColumn);
                if (cellInfo != null)
                {
                    view.GridControl.ContextMenuStrip.Show(view.GridControl, new Point(cellInfo.Bounds.X, cellInfo.Bounds.Bottom));
                }
            }
            else
            {
                view.GridControl.ContextMenuStrip.Show(view.GridControl, new Point(0, 0));
            }
        }

        private void mPacketGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+F10 and the Apps key open the menu from the keyboard. Modifiers must equal
            // Shift exactly, so Ctrl+Shift+F10 does not match.
            if ((e.KeyCode.Equals(Keys.F10) && e.Modifiers.Equals(Keys.Shift)) || e.KeyCode.Equals(Keys.Apps))
            {
                this.ShowContextMenuAtFocusedCell(this.gridViewPackets);
            }
        }

        private void mSignalGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode.Equals(Keys.F10) && e.Modifiers.Equals(Keys.Shift)) || e.KeyCode.Equals(Keys.Apps))
            {
                this.ShowContextMenuAtFocusedCell(this.gridViewSignals);
            }
        }

        private void mFSTree_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode.Equals(Keys.F10) && e.Modifiers.Equals(Keys.Shift)) || e.KeyCode.Equals(Keys.Apps))
            {
                if (this.mFSTree.FocusedNode != null)
                {
                    // The menu opens at the focused row's top-left; if that row has no row info,
                    // nothing is shown.
                    var info = this.mFSTree.ViewInfo.RowsInfo[this.mFSTree.FocusedNode];
                    if (info != null)
                    {
                        var row = info as RowInfo;
                        if (row != null)
                        {
                            this.mFSTree.ContextMenuStrip.Show(this.mFSTree, new Point(row.Bounds.X, row.Bounds.Y));
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                // Right expands and Left collapses only nodes that have children. Suppressing the
                // key press stops further handling of the key; on leaf nodes the key keeps its
                // default behavior.
                if (mFSTree.FocusedNode != null && mFSTree.FocusedNode.Nodes.Count > 0)
                {
                    mFSTree.FocusedNode.Expanded = true;
                    e.SuppressKeyPress = e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (mFSTree.FocusedNode != null && mFSTree.FocusedNode.Nodes.Count > 0)
                {
                    mFSTree.FocusedNode.Expanded = false;
                    e.SuppressKeyPress = e.Handled = true;
                }
            }
        }

        private void setSignalValueTo0ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tracking starts before any value is written, so every OnSignalValueChange call below
            // is recorded for EndTrackingPacketChanges.
            this.mSignalManager.BeginTrackingPacketChanges();
            var rows = new List<AFDXSignalGridRow>();
            if (GetSelectedSignals(ref rows))
            {
                this.mBlock.SetModifiedFlag();
                foreach (var row in rows)
                {
                    // Raw signals get a single "00" whatever their length; integer and counter
                    // values go through AddValueComment with the signal's definition; every other
                    // type gets plain "0".
                    if (row.Type == eAfdxSigtype.Raw)
                    {
                        row.SignalValue = "00";
                    }
                    else if (row.Type == eAfdxSigtype.Integer || row.Type == eAfdxSigtype.Counter)
                    {
                        row.SignalValue = AfdxSignalValue.AddValueComment("0", row.DbcSig);
                    }
                    else
                    {
                        row.SignalValue = "0";
                    }

                    // The row's packet key, FDS ID, FS address, type, offset and new value are
                    // passed to the signal manager so the packet data follows the grid.
                    this.mSignalManager.OnSignalValueChange(row.KeyUID, row.FDSID, row.FSAddress, row.Type, row.Offset, row.SignalValue, row.DbcSig); // bind change to grid
                }
            }

            this.mSignalGrid.RefreshDataSource();
            this.mFSTree.Refresh();
            // EndTrackingPacketChanges runs even when nothing was selected, which closes the
            // tracking begun above. Changed packets are validated first and then sent.
            this.SendChangedPackets(this.ValidateChangedPackets(this.mSignalManager.EndTrackingPacketChanges()));
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, not
            // when called from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
