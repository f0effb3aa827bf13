/*
 * Handles the packet and signal context-menu commands, clipboard and drag-and-drop import of
 * packets, and the custom drawing and filtering of the FS tree for the block window. Pasted or
 * dropped data is first loaded into mDataExchangeClient, and then AcceptDroppedOrPastedPackets
 * turns each usable trace packet into a packet row and applies its payload. Signal edits are
 * wrapped in mSignalManager.BeginTrackingPacketChanges and EndTrackingPacketChanges. The returned
 * packet list is checked by ValidateChangedPackets and then passed to SendChangedPackets. The
 * handlers share the row collections mPacketGridRows, mSignalGridRows and mFSTreeRows, the
 * mInvalidMessages map and the mIsDragOverInProgress flag.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid;

using JaldaNex.DataExchange;
using JaldaNex.BasicTypes;
using JaldaNex.AFDX.IG.AFDXDBAdapter;
using JaldaNex.AFDX.IG.Properties;
using JaldaNex.AFDX.IG.COMdbAccess;
using JaldaNex.AFDX.IG.PacketDataExchange;
using JaldaNex.AFDX.IG.Bindings;
using JaldaNex.DatabaseUtils;

namespace JaldaNex.AFDX.IG
{
    public partial class AFDXIGBlockWnd : UserControl
    {
        private void AcceptDroppedOrPastedPackets()
        {
            // Clearing first means that only the rows added by this call end up selected.
            gridViewPackets.ClearSelection();

            foreach (TracePacketData data in mDataExchangeClient.ExternalData)
            {
                // Packets that have no AFDX message model for the block's database provider and
                // default source IP are skipped without any message.
                if (data.IsAfdxMessageModelAvailable(mBlock.DatabaseProvider, mBlock.BlockConfiguration.DefaultSourceIP))
                {
                    List<SymbolSelectionItem> pkts = new List<SymbolSelectionItem>();
                    pkts.Add(data.PacketSymLink);

                    // AddSymbolSelectionPackets returns the UIDs it inserted. The payload is
                    // applied and the selection moved only when exactly one UID comes back, so a
                    // packet that was not inserted leaves the grid as it was.
                    var insertedPacketUID = this.AddSymbolSelectionPackets(pkts);

                    if (insertedPacketUID.Count == 1)
                    {
                        // The adapter is looked up by the returned UID because the payload parser
                        // needs both the UID and the packet definition.
                        AFDXPacketDBCAdapter pkt = mDBPacketProvider.AFDXPackets.FirstOrDefault((AFDXPacketDBCAdapter item) => { return item.UID == insertedPacketUID[0]; });
                        if (pkt != null)
                        {
                            mSignalManager.ParseApplyPacketPayload(insertedPacketUID[0], pkt, data.PacketPayload, true);
                            mBlock.SetModifiedFlag();
                        }

                        // This relies on the new row being appended at the end of mPacketGridRows.
                        // For example, with 3 rows after the insert, handle 2 is selected,
                        // scrolled into view and focused.
                        int newlyAddedPkt = mPacketGridRows.Count() - 1;
                        gridViewPackets.SelectRow(newlyAddedPkt);
                        gridViewPackets.MakeRowVisible(newlyAddedPkt);
                        gridViewPackets.FocusedRowHandle = newlyAddedPkt;

                        // Raised after focusing so that the views tied to the packet selection
                        // follow the new row.
                        OnPacketsSelectionChanged();
                    }
                }
            }
        }

        void MenuItemPacketPaste_Click(object sender, System.EventArgs e)
        {
            // Reset before pasting so that ExternalData holds only the clipboard contents and not
            // data left from an earlier drop.
            this.mDataExchangeClient.Reset();
            JaldaNex.DataExchange.Clipboard.Paste(this.mDataExchangeClient);
            this.AcceptDroppedOrPastedPackets();
        }

        private void MenuItemPacketResetSignals_Click(object sender, EventArgs e)
        {
            var selectedPckt = new List<AFDXPacketGridRow>();
            var changedPackets = new List<string>();
            // When no packets are selected the list stays empty, but the reload and the send below
            // still run with empty lists.
            if (GetSelectedPackets(ref selectedPckt))
            {
                foreach (AFDXPacketGridRow pkt in selectedPckt)
                {
                    mSignalManager.ResetPacketSignals(pkt.KeyUID);
                    changedPackets.Add(pkt.KeyUID);
                }
            }

            // The tree and grid updates are nested so that LoadSignals rebuilds both row
            // collections without repainting in between.
            mFSTree.BeginUpdate();
            gridViewPackets.BeginUpdate();
            // Reloads the signal and FS tree rows for the selected packets so that the reset
            // values are shown.
            mSignalManager.LoadSignals(selectedPckt, ref mSignalGridRows, ref mFSTreeRows);
            gridViewPackets.EndUpdate();
            mFSTree.EndUpdate();

            mSignalGrid.RefreshDataSource();

            SendChangedPackets(changedPackets);
        }

        private void MenuItemSignalsCopyValue_Click(object sender, EventArgs e)
        {
            var curRow = gridViewSignals.GetRow(gridViewSignals.FocusedRowHandle) as AFDXSignalGridRow;
            if (curRow != null && curRow.SignalValue != null)
            {
                // Only the bare value goes to the clipboard; the value comment shown in the grid
                // is removed first.
                System.Windows.Forms.Clipboard.SetDataObject(AfdxSignalValue.RemoveValueComment(curRow.SignalValue));
            }
        }

        private void MenuItemSignalsPasteValue_Click(object sender, EventArgs e)
        {
            IDataObject clipboardData = System.Windows.Forms.Clipboard.GetDataObject();
            
            // Only text clipboard content is handled; any other format leaves the values unchanged
            // and just refreshes the grid.
            if (clipboardData.GetDataPresent(DataFormats.Text))
            {
                // Tracking must start before any value changes so that EndTrackingPacketChanges
                // can report every packet the paste touched.
                mSignalManager.BeginTrackingPacketChanges();

                string newValue = (string)clipboardData.GetData(DataFormats.StringFormat);
                List<AFDXSignalGridRow> selectedSigRows = new List<AFDXSignalGridRow>();
                if (GetSelectedSignals(ref selectedSigRows))
                {
                    PasteSignalValues(ref selectedSigRows, newValue);
                }

                SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
            }

            mSignalGrid.RefreshDataSource();
        }

        private void MenuItemSignalsReset_Click(object sender, EventArgs e)
        {
            mSignalManager.BeginTrackingPacketChanges();

            List<AFDXSignalGridRow> sigRows = new List<AFDXSignalGridRow>();
            if (GetSelectedSignals(ref sigRows))
            {
                foreach (AFDXSignalGridRow sigRow in sigRows)
                {
                    // A null value clears the signal, and the same null is passed to the manager
                    // so that the packet data matches the grid.
                    sigRow.SignalValue = null;
                    mSignalManager.OnSignalValueChange(sigRow.KeyUID, sigRow.FDSID, sigRow.FSAddress, sigRow.Type, sigRow.Offset, sigRow.SignalValue, sigRow.DbcSig);
                }
            }

            mSignalGrid.RefreshDataSource();
            mFSTree.Refresh();
            SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
        }

        private void ChangeFSValueSelectedSignals(AFDXDBConst.FSValues newState)
        {
            mSignalManager.BeginTrackingPacketChanges();

            List<AFDXSignalGridRow> sigRows = new List<AFDXSignalGridRow>();
            if (GetSelectedSignals(ref sigRows))
            {
                foreach (AFDXSignalGridRow sigRow in sigRows)
                {
                    string problemSignal = string.Empty;
                    // Only a switch to NO is checked. When HasEmptySignals returns false, the
                    // named problem signal is reported and the loop stops. Rows processed earlier
                    // keep their new state and are still sent below.
                    if (newState == AFDXDBConst.FSValues.NO && !mSignalManager.HasEmptySignals(sigRow.KeyUID, sigRow.FSAddress, ref problemSignal, true))
                    {
                        this.mBlock.ReportErrorModal(string.Format(JaldaNex.AFDX.IG.Properties.Resources.RID_STR_FMT_SWITCHTOFSNODENIED, problemSignal), true);
                        break;
                    }
                    else
                    {
                        mSignalManager.ChangeFSState(sigRow.KeyUID, sigRow.FDSID, sigRow.FSAddress, newState);
                    }
                }
            }

            mSignalGrid.RefreshDataSource();
            mFSTree.Refresh();
            SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
        }

        /// <summary>
        /// Each of the four status menu items maps to one FSValues member and shares the same
        /// change path.
        /// </summary>
        private void MenuItemSignalsStatusFT_Click(object sender, EventArgs e)
        {
            ChangeFSValueSelectedSignals(AFDXDBConst.FSValues.FT);
        }

        private void MenuItemSignalsStatusNCD_Click(object sender, EventArgs e)
        {
            ChangeFSValueSelectedSignals(AFDXDBConst.FSValues.NCD);
        }

        private void MenuItemSignalsStatusND_Click(object sender, EventArgs e)
        {
            ChangeFSValueSelectedSignals(AFDXDBConst.FSValues.ND);
        }

        private void MenuItemSignalsStatusNO_Click(object sender, EventArgs e)
        {
            ChangeFSValueSelectedSignals(AFDXDBConst.FSValues.NO);
        }

        private void FSTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            IFSTreeRow row = mFSTree.GetDataRecordByNode(e.Node) as IFSTreeRow;

            if (e.Column == treeListColFS)
            {
                CheckEditViewInfo viewInfo = e.EditViewInfo as CheckEditViewInfo;
                if (viewInfo != null)
                {
                    DevExpress.Utils.Drawing.BaseCheckObjectInfoArgs args = viewInfo.CheckInfo;

                    List<uint> invalidAddresses = null;
                    // mInvalidMessages maps a row's KeyIdx to a list of FS addresses. A packet row
                    // is flagged when its key is present at all, while an FS row is flagged only
                    // when its own address is in the list. For example, with key 5 mapped to
                    // [0x10], the FS row at 0x10 shows the error icon and the one at 0x20 does
                    // not.
                    bool isInvalid = mInvalidMessages.TryGetValue(row.KeyIdx, out invalidAddresses);
                    if (isInvalid && row is FSViewRowFS)
                    {
                        isInvalid = invalidAddresses.Contains(row.FSAddress);
                    }
                    viewInfo.ErrorIcon = isInvalid ? reposItemIdxCheckEdit.PictureUnchecked : reposItemIdxCheckEdit.PictureChecked;
                    viewInfo.ShowErrorIcon = isInvalid;

                    // The layout is recalculated with the current Graphics and the cell text. The
                    // glyph rectangle is then emptied and the content shifted 6 pixels left, so
                    // the caption is drawn without a check box.
                    args.Graphics = e.Graphics;
                    viewInfo.CalcViewInfo(e.Graphics);
                    viewInfo.CheckInfo.Caption = e.CellValue.ToString();
                    viewInfo.CheckPainter.CalcObjectBounds(args);

                    viewInfo.CheckInfo.GlyphRect = new Rectangle();
                    viewInfo.CheckInfo.OffsetContent(-6, 0);
                }
            }
            
            // For packet rows the FS state cell draws only its background, and Handled suppresses
            // the default cell content.
            if (e.Column == treeListColFSState && row is FSViewRowPacket)
            {
                if (e.Node != null && e.Node.Selected)
                {
                    //ignore focused row if column is Focused
                    if (mFSTree.FocusedColumn == treeListColFSState)
                    {
                        // While the FS state column holds focus, the focused node gets the window
                        // background and other selected nodes get the selected-row brush. The
                        // focus rectangle is drawn only when the tree itself has focus.
                        e.Cache.FillRectangle((e.Node == mFSTree.FocusedNode) ? SystemBrushes.Window : mFSTree.Appearance.SelectedRow.GetBackBrush(e.Cache), e.Bounds);
                        if (mFSTree.Focused && e.Node == mFSTree.FocusedNode)
                            e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, e.Bounds, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window);
                    }
                    else
                        e.Cache.FillRectangle(mFSTree.Appearance.SelectedRow.BackColor, e.Bounds);
                }
                else
                {
                    e.Cache.FillRectangle(SystemBrushes.Window, e.Bounds);
                }
                e.Handled = true;
            }
        }

        private void FSTree_FilterNode(object sender, FilterNodeEventArgs e)
        {
            IFSTreeRow row = mFSTree.GetDataRecordByNode(e.Node) as IFSTreeRow;
            if ( row is FSViewRowFS )
            {
                FSViewRowFS fsRow = row as FSViewRowFS;
                // This is a case-sensitive substring match on the combo text, so an empty filter
                // shows every FS row. Rows that are not FS rows are not handled here and keep the
                // default filtering.
                if (!fsRow.Name.Contains(funcSetTreeFSFilterCombo.Text))
                {
                    e.Node.Visible = false;
                    e.Handled = true;
                }
            }
        }

        private void PacketGrid_DragDrop(object sender, DragEventArgs e)
        {
            // The flag is cleared so that the next drag runs the data check again.
            this.mIsDragOverInProgress = false;
            IDataObject dropData = (DataObject)e.Data;
            // After Drop fills the exchange client, the drop follows the same import path as a
            // paste.
            DragAndDrop.Drop(dropData, this.mDataExchangeClient);
            this.AcceptDroppedOrPastedPackets();
        }

        private void PacketGrid_DragLeave(object sender, System.EventArgs e)
        {
            this.mIsDragOverInProgress = false;
        }

        private void PacketGrid_DragOver(object sender, DragEventArgs e)
        {
            // The data check runs once per drag; DragLeave and DragDrop reset the flag.
            if (this.mIsDragOverInProgress == false)
            {
                this.mIsDragOverInProgress = true;
                IDataObject dropData = (DataObject)e.Data;

                // Copy is offered only for frame drop data; anything else shows the no-drop
                // effect.
                e.Effect = this.mDataExchangeClient.IsFrameDropData(dropData, false) ? DragDropEffects.Copy : DragDropEffects.None;
            }
        }

        void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            // Key events are passed on to external subscribers with this control as the sender.
            if (this.ControlKeyDownHandler != null)
                this.ControlKeyDownHandler(this, e);
        }

        void OnControlKeyUp(object sender, KeyEventArgs e)
        {
            if (this.ControlKeyUpHandler != null)
                this.ControlKeyUpHandler(this, e);
        }

        void OnSymbolSelectionPacketsOrSignalsAdded(System.Collections.IList list)
        {
            if (list.Count > 0)
            {
                // Duplicates are removed by MessageName and the first item of each group is kept.
                // For example, items named A, A, B become the first A and then B.
                List<SymbolSelectionItem> symItemDistinct = list.Cast<SymbolSelectionItem>().GroupBy(symItem => symItem.MessageName).Select(grpMsg => grpMsg.First()).ToList();

                AddSymbolSelectionPackets(symItemDistinct);

                // The block is marked as modified whenever the list is non-empty, whatever
                // AddSymbolSelectionPackets inserted.
                mBlock.SetModifiedFlag();
            }
        }

        private bool PasteSignalValues(ref List<AFDXSignalGridRow> targetRows, string newValue)
        {
            // An empty target list returns false before any dialog or change.
            if (targetRows.Count == 0)
                return false;

            if (newValue.Length > 0)
            {
                newValue = AfdxSignalValue.RemoveValueComment(newValue);
            }

            string newHexValue = newValue;
            byte byteValue = 0;
            bool valueIsValid = false;
            try
            {
                // The number is parsed in base 16 or base 10 according to IsHex and formatted as
                // two hex digits. For example, "ff" in hex mode gives 255 and then "FF", and "1"
                // gives "01". Text that does not parse, or that is outside 0 to 255, falls into
                // the catch block and is kept as it is. valueIsValid ends up true in both
                // branches.
                byteValue = Convert.ToByte(newValue, AFDXIGBlock.IsHex ? 16 : 10);
                newHexValue = byteValue.ToString("X2");
                valueIsValid = true;
            }
            catch
            {
                valueIsValid = true;
                newHexValue = newValue;
            }

            string errorText = null;
            bool result = true;
            List<AFDXSignalGridRow> invalidSignals = new List<AFDXSignalGridRow>();

            foreach (AFDXSignalGridRow sigRow in targetRows)
            {
                string rowValue = newValue;

                // The first pass only validates. Nothing is written until the user has had the
                // chance to cancel below.
                eAfdxSigtype sigType = COMdbAccessor.GetAfdxSignalType(sigRow.DbcSig);
                if (sigType == eAfdxSigtype.boolean)
                {
                    if (valueIsValid)
                        rowValue = newHexValue;
                }

                if (newValue != null && newValue.Length > 0)
                {
                    AFDXDBConst.SignalValueState sigValueState = AfdxSignalValue.ValidateSignalValue(sigRow.DbcSig, sigType, rowValue, ref errorText);
                    // Bound violations and values missing from the enumeration are still accepted;
                    // only other states reject the row. An empty value skips validation entirely.
                    bool isValid = sigValueState == AFDXDBConst.SignalValueState.MinBoundViolation ||
                           sigValueState == AFDXDBConst.SignalValueState.MaxBoundViolation ||
                           sigValueState == AFDXDBConst.SignalValueState.ValueNotInEnumeration ||
                           sigValueState == AFDXDBConst.SignalValueState.ValueOK;

                    if (!isValid)
                    {
                        invalidSignals.Add(sigRow);
                        result = false;
                    }
                }
            }

            if (invalidSignals.Count > 0)
            {
                // The message shows the rejected count, the total count and the value. Cancel
                // aborts every write and returns false, while OK writes only the accepted rows.
                string msg = string.Format(JaldaNex.AFDX.IG.Properties.Resources.RID_STR_SIGNAL_PASTE_ERROR_FMT, invalidSignals.Count, targetRows.Count, newValue);
                if (System.Windows.Forms.MessageBox.Show(msg, "AFDX IG", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                    return false;
            }

            foreach (AFDXSignalGridRow sigRow in targetRows)
            {
                if (!invalidSignals.Contains(sigRow))
                {
                    string rowValue = newValue;
                    if (sigRow.Type == eAfdxSigtype.boolean)
                    {
                        if (valueIsValid)
                            rowValue = newHexValue;
                    }

                    // Enumeration and physical rows get a value comment built from the pasted text
                    // and the DBC signal, not from the hex form.
                    if (sigRow.Type == eAfdxSigtype.enumeration || sigRow.Type == eAfdxSigtype.physical)
                    {
                        rowValue = AfdxSignalValue.AddValueComment(newValue, sigRow.DbcSig);
                    }

                    // The manager is notified before the row is updated, using the same value that
                    // the row stores.
                    mSignalManager.OnSignalValueChange(sigRow.KeyUID, sigRow.FDSID, sigRow.FSAddress, sigRow.Type, sigRow.Offset, rowValue, sigRow.DbcSig);
                    sigRow.SignalValue = rowValue;
                }
            }

            // The result is false when any row was rejected, even if the user pressed OK and the
            // other rows were written.
            return result;
        }

        private void RemoveSelectedPackets(bool focusedPacketOnly)
        {
            // The lowest selected handle is remembered so that focus lands near the removed rows.
            // For example, with rows 0 to 4 and rows 3 and 4 removed, focusedRow starts at 3 and
            // is clamped to 2.
            int[] selectedRows = gridViewPackets.GetSelectedRows();
            int focusedRow = 0;
            if (selectedRows.Length > 0)
            {
                focusedRow = selectedRows.Min();
            }

            var selectedPckt = new List<AFDXPacketGridRow>();
            if (GetSelectedPackets(ref selectedPckt))
            {
                foreach (AFDXPacketGridRow pkt in selectedPckt)
                {
                    mSignalManager.RemovePacket(pkt.KeyUID, ref mPacketGridRows);
                }
            }

            if (focusedRow >= gridViewPackets.DataRowCount && gridViewPackets.DataRowCount > 0)
            {
                focusedRow = gridViewPackets.DataRowCount - 1;
            }

            if (gridViewPackets.DataRowCount > 0)
            {
                gridViewPackets.SelectRow(focusedRow);
                gridViewPackets.MakeRowVisible(focusedRow);
                gridViewPackets.FocusedRowHandle = focusedRow;
            }
            else
            {
                // With no packets left, the FS tree and signal rows are cleared because no packet
                // remains to supply them.
                mFSTreeRows.Clear();

                mSignalGridRows.Clear();
            }
        }

        #region Send Items

        void ReposItemTransmitButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The transmit button acts on the focused packet row, not on the whole selection.
            int row = gridViewPackets.FocusedRowHandle;
            var focusedRow = gridViewPackets.GetRow(row) as AFDXPacketGridRow;

            this.SendPacketRow(focusedRow);
        }

        #endregion
    }
}
