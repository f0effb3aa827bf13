/*
 * Handles editing in the packet grid, the signal grid and the FS tree: which context-menu items
 * are enabled, which cell editor opens and with what limits, how input is validated, which signal
 * rows are shown and how they are coloured, FS state changes, and packet duplication. Each change
 * goes to mSignalManager. Multi-row changes sit between BeginTrackingPacketChanges and
 * EndTrackingPacketChanges, and the key list that ends tracking is passed through
 * ValidateChangedPackets and then SendChangedPackets. Selecting packets reloads mSignalGridRows
 * and mFSTreeRows. The FS-tree selection sets (mSelectedFSs, mSelectedPacketIdxsFSTree) filter the
 * signal grid. Read-only rules come in two overloads per row type and are handed as delegates to
 * the grid services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;

using JaldaNex.AFDX.IG.Bindings;
using JaldaNex.AFDX.IG.COMdbAccess;

namespace JaldaNex.AFDX.IG
{
    public partial class AFDXIGBlockWnd : UserControl
    {
        #region private functions
        /// <summary>
        /// Applies newState to every FS reached from the tree selection. A selected packet node
        /// applies it to each FS child, and a selected FS node applies it to itself. For NO, a
        /// change goes ahead only when HasEmptySignals returns true. Otherwise the text it wrote
        /// into emptySignals is shown in the error. Every tracked change is validated and sent
        /// exactly once, at the end or at the first refusal.
        /// </summary>
        private void ChangeSelectedFSTreeStatesTo(AFDXDBConst.FSValues newState)
        {
            // Closes any open in-place editor in the tree before the rows beneath it are changed.
            mFSTree.CloseEditor();
            // Tracking must be ended on every exit path; both early returns and the last line call
            // EndTrackingPacketChanges.
            mSignalManager.BeginTrackingPacketChanges();
            foreach (TreeListNode packetNode in mFSTree.Selection)
            {
                var row = mFSTree.GetDataRecordByNode(packetNode) as IFSTreeRow;
                if (row != null)
                {
                    // For a packet row the change goes to its child nodes; children that are not
                    // FSViewRowFS are passed over.
                    if (row is FSViewRowPacket)
                    {
                        foreach (TreeListNode fsNode in packetNode.Nodes)
                        {
                            var fs = mFSTree.GetDataRecordByNode(fsNode) as IFSTreeRow;
                            if (fs is FSViewRowFS)
                            {
                                string emptySignals = string.Empty;
                                if (newState != AFDXDBConst.FSValues.NO || mSignalManager.HasEmptySignals(fs.KeyUID, fs.FSAddress, ref emptySignals, true))
                                {
                                    if (mSignalManager.ChangeFSState(fs.KeyUID, fs.FDSAdress, fs.FSAddress, newState))
                                    {
                                        // The tree row takes the new state only when the manager
                                        // reports success, so a failed change leaves the old state
                                        // shown.
                                        fs.FSValue = newState;
                                    }
                                }
                                else
                                {
                                    // The first refusal shows the error and leaves the whole
                                    // method. Rows already handled keep their new state, and
                                    // their packets are validated and sent before leaving.
                                    mBlock.ReportErrorModal(string.Format(Properties.Resources.RID_STR_FMT_SWITCHTOFSNODENIED, emptySignals), true);
                                    SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
                                    return;
                                }
                            }
                        }
                    }

                    // This is checked apart from the packet case. If a packet and one of its FS
                    // nodes are both selected, that FS reaches ChangeFSState twice.
                    if (row is FSViewRowFS)
                    {
                        string emptySignals = string.Empty;
                        if (newState != AFDXDBConst.FSValues.NO || mSignalManager.HasEmptySignals(row.KeyUID, row.FSAddress, ref emptySignals, true))
                        {
                            if(mSignalManager.ChangeFSState(row.KeyUID, row.FDSAdress, row.FSAddress, newState))
                            {
                                row.FSValue = newState;
                            }
                        }
                        else
                        {
                            // Same refusal path as for FS children of a packet: report the error,
                            // flush the tracked changes, and leave.
                            mBlock.ReportErrorModal(string.Format(Properties.Resources.RID_STR_FMT_SWITCHTOFSNODENIED, emptySignals), true);
                            SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
                            return;
                        }
                    }
                }
            }

            // Normal end: sends the packets changed by all selected nodes together.
            SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
        }

        private void ContextMenuFSTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The tree items are enabled when either single FSs or whole packets are selected in
            // the tree; both collections are filled outside this file.
            bool rowSelected = mSelectedFSs.Count > 0 || mSelectedPacketIdxsFSTree.Count > 0;

            menuItemFSTreeReset.Enabled = rowSelected;
            menuItemFSTreeStatus.Enabled = rowSelected;
        }

        private void ContextMenuPacketGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no selected rows, only the paste item can be enabled. Its state depends solely
            // on the data exchange client's check.
            bool rowSelected = gridViewPackets.SelectedRowsCount > 0;

            menuItemPacketDuplicate.Enabled  = rowSelected;
            menuItemPacketResetSignals.Enabled = rowSelected;
            menuItemPacketPaste.Enabled = mDataExchangeClient.IsFrameDropData(null, true);
            menuItemPacketRemove.Enabled = rowSelected;
            // Channel and line stay disabled while a measurement runs, in line with
            // IsCellReadOnlyByCellContent for those columns.
            menuItemSetChannel.Enabled = rowSelected && !mMeasurementRunning;
            menuItemSetLine.Enabled = rowSelected && !mMeasurementRunning;
            menuItemSetSignalUpdate.Enabled = rowSelected;
        }

        private void ContextMenuSignalGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            List<AFDXSignalGridRow> selRows = new List<AFDXSignalGridRow>();
            // GetSelectedSignals fills selRows and returns true when at least one signal row is
            // selected.
            bool rowSelected = GetSelectedSignals(ref selRows);
            bool singleRowSelected = (selRows.Count == 1);

            menuItemSignalsReset.Enabled = rowSelected;
            menuItemSignalsStatus.Enabled = rowSelected;

            bool hasSignalValue = false;
            // The copy check reads the focused row, which may differ from the single selected row
            // counted above.
            AFDXSignalGridRow row = gridViewSignals.GetRow(gridViewSignals.FocusedRowHandle) as AFDXSignalGridRow;
            if(row != null && row.SignalValue != null)
            {
                hasSignalValue = row.SignalValue.Length > 0;
            }
            menuItemSignalsCopyValue.Enabled = (singleRowSelected && hasSignalValue);

            // GetDataObject can return null when the clipboard holds nothing. Paste then needs at
            // least one selected row and text on the clipboard.
            IDataObject clipboardData = Clipboard.GetDataObject();
            menuItemSignalsPasteValue.Enabled = (rowSelected && clipboardData != null && clipboardData.GetDataPresent(DataFormats.Text));
            setSignalValueTo0ToolStripMenuItem.Enabled = (rowSelected);
        }

        /// <summary>
        /// Connects the symbol selection item to an IFrame object
        /// </summary>
        /// <param name="symSelItem"></param>
        /// <returns></returns>
        private Vector.COMdbLib.IFrame GetMessageBySymbolSel(SymbolSelectionItem symSelItem)
        {
            // Looks up the frame by message name among the database's network messages first. If
            // nothing is found there, it finds a frame-or-PDU of that name and takes the frame of
            // its first mapped PDU. If no frame set is returned for the database, the result is
            // null.
            if (symSelItem != null)
            {
                // Frame, PDU and signal items resolve (a signal to its message). Any other item
                // type, or an unknown database, returns null.
                if (symSelItem.ItemType == SymbolItemType.Frame || symSelItem.ItemType == SymbolItemType.PDU || symSelItem.ItemType == SymbolItemType.Signal)
                {
                    Vector.COMdbLib.IFrameSet frameSet = mBlock.DatabaseProvider.GetNetworkMessages(symSelItem.DatabaseName);
                    if (frameSet != null)
                    {
                        Vector.COMdbLib.IFrame frame = frameSet.GetFrameByName(symSelItem.MessageName);
                        if (frame == null)
                        {
                            Vector.COMdbLib.IFrameOrPDUSet frameOrPDUs = mBlock.DatabaseProvider.GetFrameOrPDUs(symSelItem.DatabaseName);
                            Vector.COMdbLib.IFrameOrPDU frameOrPDU = frameOrPDUs.GetFrameOrPDUByName(symSelItem.MessageName);

                            // With several mapped PDUs only index 0 is used. The as-cast gives
                            // null if that frame is not an IFrame.
                            if (frameOrPDU != null && frameOrPDU.MappedPDUs.Count > 0)
                            {
                                frame = frameOrPDU.MappedPDUs[0].Frame as Vector.COMdbLib.IFrame;
                            }
                        }
                        // The frame can still be null here when neither lookup matched.
                        return frame;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns list of selected packets
        /// </summary>
        /// <param name="selRows"></param>
        /// <returns></returns>
        private bool GetSelectedPackets(ref List<AFDXPacketGridRow> selRows)
        {
            // Appends to the caller's list rather than replacing it, and returns true only if at
            // least one row was added. A null list adds nothing and returns false.
            bool bRet = false;

            if (selRows != null)
            {
                AFDXPacketGridRow row = null;
                // The selected handles are resolved one by one, and handles whose row is not an
                // AFDXPacketGridRow are skipped.
                int[] selectedRows = gridViewPackets.GetSelectedRows();
                foreach (int i in selectedRows)
                {
                    row = gridViewPackets.GetRow(i) as AFDXPacketGridRow;
                    if (row != null)
                    {
                        selRows.Add(row);
                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Returns list of selected signals
        /// </summary>
        /// <param name="selRows"></param>
        /// <returns></returns>
        private bool GetSelectedSignals(ref List<AFDXSignalGridRow> selRows)
        {
            // Same as GetSelectedPackets, for the signal grid: appends rows to the caller's list
            // and returns true when at least one was added.
            bool bRet = false;

            if (selRows != null)
            {
                AFDXSignalGridRow row = null;
                int[] selectedRows = gridViewSignals.GetSelectedRows();
                foreach (int i in selectedRows)
                {
                    row = gridViewSignals.GetRow(i) as AFDXSignalGridRow;
                    if (row != null)
                    {
                        selRows.Add(row);
                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        private void GridViewPackets_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // Runs after a packet row edit is committed. The manager is told of the change, then
            // only this packet is validated. It is sent at once only when its SignalUpdate flag is
            // set.
            AFDXPacketGridRow updatedRow = e.Row as AFDXPacketGridRow;
            if (updatedRow != null)
            {
                mSignalManager.OnPacketChange(updatedRow, mPacketGridRows);
                // The key list returned by validation is not used here. Sending is decided by
                // SignalUpdate alone.
                ValidateChangedPackets(new List<string> { updatedRow.KeyUID });
                if (updatedRow.SignalUpdate)
                {
                    SendPacketRow(updatedRow);
                }
            }
        }

        private void OnPacketsSelectionChanged()
        {
            // Rebuilds the signal and FS-tree data for the selected packets. LoadSignals refills
            // mSignalGridRows and mFSTreeRows by reference, while both controls are held in
            // BeginUpdate so they do not repaint mid-load.
            List<AFDXPacketGridRow> selRows = new List<AFDXPacketGridRow>();
            // With no selection the lists are not reloaded. The tree is still refreshed, fully
            // selected and expanded, and validation gets an empty key list.
            if (GetSelectedPackets(ref selRows))
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                mFSTree.BeginUpdate();
                gridViewPackets.BeginUpdate();

                mSignalManager.LoadSignals(selRows, ref mSignalGridRows, ref mFSTreeRows);

                gridViewPackets.EndUpdate();
                mFSTree.EndUpdate();

                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            mFSTree.Refresh();

            // Selects every top-level node and expands all of them, so the tree starts with all
            // packets selected after a load.
            mFSTree.Selection.Set(mFSTree.Nodes);
            mFSTree.ExpandAll();

            // Select is deferred; ToList runs it once to give ValidateChangedPackets the keys of
            // all loaded packets.
            IEnumerable<string> keyUIDs = selRows.Select((AFDXPacketGridRow row) => { return row.KeyUID; } );
            ValidateChangedPackets(keyUIDs.ToList());
        }

        private void GridViewPackets_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            OnPacketsSelectionChanged();
        }

        private void GridViewPackets_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The focused row can be a non-packet row, which gives null. The editable and
            // read-only decisions are delegated to the grid service through the two overload
            // callbacks.
            AFDXPacketGridRow packet = gridViewPackets.GetRow(gridViewPackets.FocusedRowHandle) as AFDXPacketGridRow;
            mVGridServicePackets.ShowingEditor(e, packet, gridViewPackets.FocusedColumn,
                                               (AFDXPacketGridRow row, DevExpress.XtraGrid.Columns.GridColumn column) => { return IsCellReadOnlyAtAll(row, column); },
                                               (AFDXPacketGridRow row, DevExpress.XtraGrid.Columns.GridColumn column) => { return IsCellReadOnlyByCellContent(row, column); });
        }

        /// <summary>
        /// Refreshes all channels for the specified bus type in given editor
        /// </summary>
        /// <param name="editor"></param>
        private void PublishConfigurationAfdxChannels(DevExpress.XtraEditors.ComboBoxEdit editor)
        {
            // Items are cleared first so repeated editor openings do not add the channel list
            // again. A null mBlock leaves the list empty.
            editor.Properties.Items.Clear();
            if (mBlock != null)
            {
                const BusType currentBusType = BusType.BusType_AFDX;
                // The configured AFDX channel count is cast to ushort and used as the loop bound.
                ushort busChannels = (ushort)mBlock.CANwinApp.Configuration.GetChannels(currentBusType);

                for (ushort channel = 0; channel < busChannels; channel++)
                {
                    // Channels are listed from 1: a count of 3 gives items 1, 2, 3. channel + 1 is
                    // an int, so the items are ints.
                    editor.Properties.Items.Add(channel + 1);
                }
            }
        }

        private void GridViewPackets_ShownEditor(object sender, EventArgs e)
        {
            // The combo items are rebuilt each time an editor opens, so the lists follow the
            // current configuration. Non-combo editors are left as they are.
            DevExpress.XtraEditors.ComboBoxEdit editor = gridViewPackets.ActiveEditor as DevExpress.XtraEditors.ComboBoxEdit;
            if (editor != null)
            {
                if (gridViewPackets.FocusedColumn == colAfdxChannel)
                {
                    PublishConfigurationAfdxChannels(editor);
                }
                if (gridViewPackets.FocusedColumn == colLine)
                {
                    editor.Properties.Items.Clear();
                    // The line column offers every eLineCmd value in enum declaration order.
                    foreach (eLineCmd lineCmd in Enum.GetValues(typeof(eLineCmd)))
                    {
                        editor.Properties.Items.Add(lineCmd);
                    }
                }
            }
        }

        private void GridViewPackets_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // Tells the manager about the focused packet while its editor validates. This never
            // sets e.Valid, so no packet input is rejected here. RowUpdated informs the manager
            // again after the commit.
            AFDXPacketGridRow packet = gridViewPackets.GetRow(gridViewPackets.FocusedRowHandle) as AFDXPacketGridRow;
            if (packet != null)
            {
                mSignalManager.OnPacketChange(packet, mPacketGridRows);
            }
        }

        private void GridViewSignals_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Only the value column gets a per-row editor; it is chosen from the type derived from
            // the row's database signal.
            if (e.Column == colSignalValue)
            {
                AFDXSignalGridRow row = gridViewSignals.GetRow(e.RowHandle) as AFDXSignalGridRow;
                if (row != null)
                {
                    eAfdxSigtype signalType = COMdbAccessor.GetAfdxSignalType(row.DbcSig);
                    switch (signalType)
                    {
                        case eAfdxSigtype.eAfdxSigUndefined:
                        case eAfdxSigtype.eAfdxSigInt:
                            // Undefined, Int and any type not listed keep the column's default
                            // editor.
                            break;

                        // has textual encoding or enum encoding
                        case eAfdxSigtype.eAfdxSigPadBits:
                        case eAfdxSigtype.eAfdxSigBool:
                            e.RepositoryItem = reposItemComboEdit;
                            break;

                        // Primitive signals are directly displayed in their phys value.
                        case eAfdxSigtype.eAfdxSigUInt:
                        case eAfdxSigtype.eAfdxSigFloat:
                        case eAfdxSigtype.eAfdxSigSingle:
                        case eAfdxSigtype.eAfdxSigAscii:
                        case eAfdxSigtype.eAfdxSigString:
                            e.RepositoryItem = reposItemTextEdit;
                            break;

                        // Provide an opaque editor with split controls: Custom control
                        case eAfdxSigtype.eAfdxSigOpaque:
                            e.RepositoryItem = reposItemOpaqueEdit;
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        private void GridViewSignals_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // A row index past the list's end falls through to the hidden branch.
            if (e.ListSourceRow < mSignalGridRows.Count)
            {
                AFDXSignalGridRow row = mSignalGridRows[e.ListSourceRow];

                // A packet selected as a whole in the FS tree shows all its signals.
                if (mSelectedPacketIdxsFSTree.Contains(row.KeyIdx))
                {
                    e.Visible = true;
                    return;
                }

                List<uint> fsIdxs;
                // Otherwise the row shows only if its FS address is selected for its packet.
                // Example: mSelectedFSs maps 3 to [16]; a row with KeyIdx 3 and FSAddress 16 is
                // shown, while FSAddress 32 is hidden unless 3 is in mSelectedPacketIdxsFSTree.
                if (mSelectedFSs.TryGetValue(row.KeyIdx, out fsIdxs) && fsIdxs.Contains(row.FSAddress))
                {
                    e.Visible = true;
                    return;
                }
            }

            // Handled is set only on this hiding path, so the hide overrides the grid's own
            // filtering.
            e.Handled = true;
            e.Visible = false;
        }

        private void GridViewSignals_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column == colSignalValue)
            {
                AFDXSignalGridRow row = gridViewSignals.GetRow(e.RowHandle) as AFDXSignalGridRow;
                if (row != null)
                {
                    string cellValue = e.CellValue as string;
                }
            }
        }

        private void GridViewSignals_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Colours the whole row by its FS state: ND, NO, FT and NCD each have their own
            // colour, and any other value keeps the default appearance.
            AFDXSignalGridRow signalRow = gridViewSignals.GetRow(e.RowHandle) as AFDXSignalGridRow;
            if (signalRow != null)
            {
                if (signalRow.FSValue == AFDXDBConst.FSValues.ND)
                {
                    e.Appearance.BackColor = ColorFSND;
                }
                else
                {
                    if (signalRow.FSValue == AFDXDBConst.FSValues.NO)
                    {
                        e.Appearance.BackColor = ColorFSNO;
                    }
                    else
                    {
                        if (signalRow.FSValue == AFDXDBConst.FSValues.FT)
                        {
                            e.Appearance.BackColor = ColorFSFT;
                        }
                        else
                        {
                            if (signalRow.FSValue == AFDXDBConst.FSValues.NCD)
                            {
                                e.Appearance.BackColor = ColorFSNCD;
                            }
                        }
                    }
                }
            }
        }

        private void GridViewSignals_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // After a signal row commit, the row's current value goes to the manager under
            // tracking, and every packet that changed is validated and sent. For the value column,
            // ValidatingEditor has already passed the value once before this runs.
            AFDXSignalGridRow updatedRow = e.Row as AFDXSignalGridRow;
            if (updatedRow != null)
            {
                mSignalManager.BeginTrackingPacketChanges();
                mSignalManager.OnSignalValueChange(updatedRow.KeyUID, updatedRow.FDSID, updatedRow.FSAddress, updatedRow.Type, updatedRow.Offset, updatedRow.SignalValue, updatedRow.DbcSig);
                SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
            }
        }

        private void GridViewSignals_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // As with packets, the grid service decides, using the signal overloads of the
            // read-only checks.
            AFDXSignalGridRow signal = gridViewSignals.GetRow(gridViewSignals.FocusedRowHandle) as AFDXSignalGridRow;
            mVGridServiceSignals.ShowingEditor(e, signal, gridViewSignals.FocusedColumn,
                                               (AFDXSignalGridRow row, DevExpress.XtraGrid.Columns.GridColumn column) => { return IsCellReadOnlyAtAll(row, column); },
                                               (AFDXSignalGridRow row, DevExpress.XtraGrid.Columns.GridColumn column) => { return IsCellReadOnlyByCellContent(row, column); });
        }

        private void GridViewSignals_ShownEditor(object sender, EventArgs e)
        {
            // Only the value column's editor is adjusted. Each cast gives null when the active
            // editor is not of that kind.
            if (gridViewSignals.FocusedColumn == colSignalValue)
            {
                DevExpress.XtraEditors.ComboBoxEdit editorCb = gridViewSignals.ActiveEditor as DevExpress.XtraEditors.ComboBoxEdit;
                DevExpress.XtraEditors.TextEdit editorTb = gridViewSignals.ActiveEditor as DevExpress.XtraEditors.TextEdit;
                AFDXSignalGridRow row = gridViewSignals.GetRow(gridViewSignals.FocusedRowHandle) as AFDXSignalGridRow;
                if (row != null)
                {
                    eAfdxSigtype signalType = COMdbAccessor.GetAfdxSignalType(row.DbcSig);
                    if (editorCb != null)
                    {
                        if (signalType == eAfdxSigtype.eAfdxSigPadBits || signalType == eAfdxSigtype.eAfdxSigBool)
                        {
                            // Lists the textual encodings sorted by index as "bound - text". The
                            // bound is written in hex or decimal by AFDXIGBlock.IsHex; an
                            // UpperBound of 10 with text On shows as "A - On" or "10 - On".
                            editorCb.Properties.Items.Clear();
                            foreach (Vector.COMdbLib.ITextualEncoding textualEncoding in row.DbcSig.Signal.TextualEncodingAccess.TextualEncodings.GetTextualEncodingsSortedByIndex(true))
                            {
                                editorCb.Properties.Items.Add((AFDXIGBlock.IsHex ? textualEncoding.UpperBound.ToString("X") : textualEncoding.UpperBound.ToString("d")) + " - " + textualEncoding.Text);
                            }
                        }
                    }

                    if (editorTb != null)
                    {
                        if (signalType == eAfdxSigtype.eAfdxSigAscii)
                        {
                            // The length limit is the signal's whole bytes minus 2: a 64-bit ASCII
                            // signal gives 8 - 2 = 6 characters. The division truncates, so spare
                            // bits below a full byte are ignored.
                            editorTb.Properties.MaxLength = (int)(-2 + (row.DbcSig.Signal.Bitcount) / 8);
                        }
                        if (signalType == eAfdxSigtype.eAfdxSigOpaque)
                        {
                            // Example: a 32-bit opaque signal gives 4 bytes, so 8 hex digits plus
                            // 4 separators, a limit of 12 characters.
                            int opaqueByteCount = (int)(row.DbcSig.Signal.Bitcount / 8);
                            // 2 hex characters per byte plus one separator per byte
                            editorTb.Properties.MaxLength = (2 * opaqueByteCount + (opaqueByteCount));
                        }
                    }
                }
            }
        }

        private void GridViewSignals_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // Validates only value-column input. Accepted input is written through the manager,
            // spread over the other selected rows, and the changed packets are sent.
            if (gridViewSignals.FocusedColumn == colSignalValue)
            {
                string error = null;
                string value = null;
                AFDXSignalGridRow row = gridViewSignals.GetRow(gridViewSignals.FocusedRowHandle) as AFDXSignalGridRow;

                if (row != null)
                {
                    eAfdxSigtype signalType = COMdbAccessor.GetAfdxSignalType(row.DbcSig);
                    value = e.Value as string;
                    if (value != null)
                    {
                        if (value.Length > 0)
                        {
                            // Check if value is in bounds
                            AFDXDBConst.SignalValueState valueState = AfdxSignalValue.ValidateSignalValue(row.DbcSig, signalType, value, ref error);

                            // Only ValueOK, bound violations and a value missing from the
                            // enumeration are accepted. ErrorText is set in every case, so an
                            // accepted value can still carry a message.
                            e.Valid = (valueState == AFDXDBConst.SignalValueState.ValueOK);
                            if (valueState == AFDXDBConst.SignalValueState.MinBoundViolation ||
                                valueState == AFDXDBConst.SignalValueState.MaxBoundViolation ||
                                valueState == AFDXDBConst.SignalValueState.ValueNotInEnumeration)
                            {
                                // requires extra input from the user
                                e.Valid = true;
                            }
                            e.ErrorText = error;
                        }
                        else
                        {
                            // Empty text is accepted and handed to the manager as null rather than
                            // as an empty string.
                            e.Valid = true;
                            value = null;   // Hand null to signal (= NULLD)
                        }
                    }
                    else
                    {
                        // A non-string editor value is accepted and handed over as null.
                        e.Valid = true;
                    }

                    // Leaves before tracking starts, so an invalid value opens no tracking without
                    // a matching end.
                    if (!e.Valid)
                    {
                        return;
                    }

                    mSignalManager.BeginTrackingPacketChanges();
                    mSignalManager.OnSignalValueChange(row.KeyUID, row.FDSID, row.FSAddress, row.Type, row.Offset, value, row.DbcSig);

                    // With several rows selected, the same text goes to every other selected row
                    // inside the same tracking window, so all affected packets are sent together.
                    if (gridViewSignals.GetSelectedRows().Length > 1)
                    {
                        // If more than one row is selected
			            List<AFDXSignalGridRow> selRows = new List<AFDXSignalGridRow>();
                        if (GetSelectedSignals(ref selRows))
                        {
                            // prevent setting the same values again
                            selRows.Remove(row);

                            PasteSignalValues(ref selRows, e.Value as string);
                        }
                        // Reloads the grid so the rows written by PasteSignalValues show their new
                        // values.
                        gridViewSignals.RefreshData();
                    }
                    // The focused row and any pasted rows are validated and sent together at this
                    // point.
                    SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
                }
            }
        }

        /// <summary>
        /// This evaluates whether the cell is read-only in general and thus a datarow can be edited
        /// or cannot be edited at all. Cell access can also depend on the content of a
        /// a cell. See also IsCellReadOnlyByCellContent
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool IsCellReadOnlyAtAll(AFDXPacketGridRow row, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            // Returns false, meaning editable, for transmit, signal update, line, channel and
            // description. Every other packet column is read-only.
            if (column == colTransmit || column == colSignalUpdate || column == colLine || column == colAfdxChannel || column == colPacketDescr)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This evaluates whether the cell is read-only in general and thus a datarow can be edited
        /// or cannot be edited at all. Cell access can also depend on the content of a
        /// a cell. See also IsCellReadOnlyByCellContent
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool IsCellReadOnlyAtAll(AFDXSignalGridRow row, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            // Only the signal value and FS value columns are editable; every other signal column
            // is read-only.
            if (column == colSignalValue || column == colSigFSValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This evaluates whether the cell is read-only depending on its current content
        /// e.g. depending on the value of another cell. You must ensure that this is
        /// done efficiently (do not read unnecessary cells and cache as far as possible)
        /// because it is called on every paint/invalidate of a cell
        ///
        /// See also IsCellReadOnlyAtAll
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool IsCellReadOnlyByCellContent(AFDXPacketGridRow row, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            // Channel, line and description become read-only while mMeasurementRunning is set.
            // Transmit and signal update stay editable during a measurement.
            if (column == colAfdxChannel || column == colLine || column == colPacketDescr)
            {
                // These settings cannot be changed while the measurement is running
                if (mMeasurementRunning)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This evaluates whether the cell is read-only depending on its current content
        /// e.g. depending on the value of another cell. You must ensure that this is
        /// done efficiently (do not read unnecessary cells and cache as far as possible)
        /// because it is called on every paint/invalidate of a cell
        ///
        /// See also IsCellReadOnlyAtAll
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool IsCellReadOnlyByCellContent(AFDXSignalGridRow row, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            // Signal cells have no rule based on their content; IsCellReadOnlyAtAll alone decides.
            return false;
        }
        #endregion

        #region FSTREE Menu
        private void MenuItemFSTreeReset_Click(object sender, EventArgs e)
        {
            // Reset sets the same ND state as the ND item. Each FS handler then refreshes the tree
            // and reloads the signal grid so the new states and row colours appear.
            ChangeSelectedFSTreeStatesTo(AFDXDBConst.FSValues.ND);
            mFSTree.Refresh();
            mSignalGrid.RefreshDataSource();
        }

        private void MenuItemFSTreeStatusFT_Click(object sender, EventArgs e)
        {
            ChangeSelectedFSTreeStatesTo(AFDXDBConst.FSValues.FT);
            mFSTree.Refresh();
            mSignalGrid.RefreshDataSource();
        }

        private void MenuItemFSTreeStatusNCD_Click(object sender, EventArgs e)
        {
            ChangeSelectedFSTreeStatesTo(AFDXDBConst.FSValues.NCD);
            mFSTree.Refresh();
            mSignalGrid.RefreshDataSource();
        }

        private void MenuItemFSTreeStatusND_Click(object sender, EventArgs e)
        {
            ChangeSelectedFSTreeStatesTo(AFDXDBConst.FSValues.ND);
            mFSTree.Refresh();
            mSignalGrid.RefreshDataSource();
        }

        private void MenuItemFSTreeStatusNO_Click(object sender, EventArgs e)
        {
            // NO can be refused partway through the selection; rows changed before the refusal
            // keep the new state.
            ChangeSelectedFSTreeStatesTo(AFDXDBConst.FSValues.NO);
            mFSTree.Refresh();
            mSignalGrid.RefreshDataSource();
        }
        #endregion FSTREE Menu

        #region PACKETGRID Menu
        private void MenuItemPacketDuplicate_Click(object sender, EventArgs e)
        {
            // Duplicates each selected packet and then selects only the copies. Selection is
            // cleared first so the originals do not stay selected.
            List<AFDXPacketGridRow> selRows = new List<AFDXPacketGridRow>();
            List<int> rowsToSelect = new List<int>();
            if (GetSelectedPackets(ref selRows))
            {
                gridViewPackets.ClearSelection();
                foreach (AFDXPacketGridRow row in selRows)
                {
                    // DuplicatePacket can replace mPacketGridRows through the ref. After each
                    // success, the last index is recorded as the new row's handle: with 5 rows,
                    // two duplicates give handles 5 and 6.
                    if (mSignalManager.DuplicatePacket(row.KeyUID, ref mPacketGridRows))
                    {
                        rowsToSelect.Add(mPacketGridRows.Count() - 1);
                    }
                }
            }

            // Runs after all duplications. Each copy is selected and scrolled into view, and the
            // last one recorded ends up focused. When nothing was duplicated, nothing is selected.
            foreach (int rowToSelect in rowsToSelect)
            {
                gridViewPackets.SelectRow(rowToSelect);
                gridViewPackets.MakeRowVisible(rowToSelect);
                gridViewPackets.FocusedRowHandle = rowToSelect;
            }

        }
        #endregion PACKETGRID Menu
    }
}
