/*
 * Builds AFDX packet payloads from the packet grid and sends them, and handles the toolbar, status
 * tree and grid events of the block window. SendPacketRow joins a grid row with its database
 * packet and its configuration entry, turns each functional status (FS) and signal value into
 * payload items through SignalInstanceToPayloadItem, and passes them to the block's SendPacket
 * with a cycle command and the resolved source address. Edits of FS values in the signal grid or
 * the FS tree are bracketed by the signal manager's begin/end change tracking, so the packets they
 * touch are validated and resent afterwards. The FS tree selection is turned into the signal
 * filter collections, which are rebuilt before the signal grid is refreshed. Configuration files
 * are opened, appended and saved through the signal manager.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq; //Needed for Lambdas and other extension methods.
using System.Net;

using JaldaNex.AFDX.IG.Bindings;
using JaldaNex.AFDX.IG.Properties;


using Vector.COMdbLib; //Needed for DBInterpretation COM

using JaldaNex.AFDX.IG.COMdbAccess;
using System.ComponentModel;
using JaldaNex.AFDX.IG.Persistors;
using JaldaNex.AFDX.IG.AFDXDBAdapter;

using JaldaNex.BasicTypes;
using JaldaNex;

using JaldaNex.DataExchange;
using Vector.SymbolSelection.Controls;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.IO;
using DevExpress.XtraEditors.Repository;

namespace JaldaNex.AFDX.IG
{
    public partial class AFDXIGBlockWnd : UserControl
    {
        /// <summary>
        /// Send a afdx message to the block
        /// </summary>
        /// <param name="msgRow"></param>
        /// <returns></returns>
		private bool SendPacketRow(AFDXPacketGridRow msgRow)
        {
            // Set from whether any empty signal was found for the joined packet; it blocks the
            // send (or turns it into an off command) and clears the row's Transmit flag further
            // down.
            bool processingAborted = false;

            // Filled by StopTransmissionOfSameMessage; only its count is read, to tell that a
            // running transmission of the same packet was stopped.
            List<AFDXPacketGridRow> stoppedRows = new List<AFDXPacketGridRow>();

            // With no measurement running nothing is sent: a row with a database packet only has
            // transmissions of the same packet stopped, and the call reports false.
            if (mMeasurementRunning == false)
            {
                if (msgRow != null)
                {
                    if (msgRow.DbcPacket != null)
                    {
                        StopTransmissionOfSameMessage(msgRow, ref stoppedRows);
                    }
                }

                return false;
            }

            // A null row while measuring skips all of the work below and falls through to return
            // true.
            if (msgRow != null)
            {
                if (msgRow.DbcPacket == null)
                {
                    return false;
                }

                // An invalid row is refused only while it is switched to transmit; a row switched
                // off still passes, so the code below can send an off command for a cyclic packet.
                if (mInvalidMessages.ContainsKey(msgRow.KeyIdx) && msgRow.Transmit == true)
                {
                    return false;
                }

                //Is the info in the database available?
                if (AFDXIGBlock.IsAfdxMessageModelAvailable(msgRow.DbcPacket.Packet, mBlock.BlockConfiguration.DefaultSourceIP) == false)
                {
                    mBlock.ReportErrorToWriteWindow(string.Format(JaldaNex.AFDX.IG.Properties.Resources.RID_STR_FMT_NOAFDXMODELENTRYFOUND, msgRow.DbcPacket.Name), true);
                    return false;
                }

                List<String> emptySignals = new List<String>();

                // Runs before the payload is built; stoppedRows afterwards tells whether a
                // transmission of this packet had been running.
                StopTransmissionOfSameMessage(msgRow, ref stoppedRows);

                // True only for a cyclic packet whose running transmission was just stopped and
                // whose row asks for a single shot; it is passed as the last SendPacket argument.
                bool singleShotAfterReloadOfCyclicPacket = (stoppedRows.Count > 0) && (msgRow.SingleShotPending == true) && (msgRow.DbcPacket.Cyclic == true);

                // Passed by reference to AfdxSignalValue.Serialize for every serialized signal;
                // nothing else in this method reads it.
                string dbgSignalInfo = null;

                //Get affected packets - only 1
                List<String> transmittablePacketsAsList = new List<string>();
                transmittablePacketsAsList.Add(msgRow.KeyUID);

                // Inner join of the row's UID with the database packets (on UID) and the
                // configuration packets (on KeyUID). With no match in either list the loop body
                // never runs and the method returns true without sending; the first pair whose
                // channels are valid ends the method.
                var transmittablePacketsPersistors = from uid in transmittablePacketsAsList
                                                     join dbi in mDBPacketProvider.AFDXPackets
                                                     on uid equals dbi.UID
                                                     select new { uid = uid, dbi = dbi } into e
                                                     join cfgi in mBlock.BlockConfiguration.ADFXPackets
                                                     on e.uid equals cfgi.KeyUID
                                                     select new { dbFr = e.dbi, cfFr = cfgi };

                foreach (var transmittablePacketPersistor in transmittablePacketsPersistors)
                {
                    List<AFDXPayloadItem> pldItems = new List<AFDXPayloadItem>();

                    // Maps mapped signals to their stored values for this packet and
                    // configuration; a signal missing from the map has no value to serialize.
                    var signalPersistorsMap = mSignalManager.LoadActualPacketSignalPersistors(transmittablePacketPersistor.dbFr, transmittablePacketPersistor.cfFr);

                    foreach (FDSAdapter fdsi in transmittablePacketPersistor.dbFr.FDSs)
                    {
                        foreach (FSAdapter fsi in fdsi.FSs)
                        {
                            // The FS value of this set is used twice: as the status byte when
                            // there is no status signal, and to decide whether a signal without a
                            // stored value counts as empty.
                            AFDXDBConst.FSValues curFSValue = mSignalManager.GetFSValue(transmittablePacketPersistor.dbFr.UID, fdsi.FDSetID, fsi.FSAddress);

                            //Check if a dedicated status signal is available - otherwise add the status via the FS no fs service
                            if (fsi.StatusSignal == null)
                            {
                                // Without a dedicated status signal the FS value travels as a
                                // one-byte status item at offset FSAddress, value[0] holding the
                                // FS value cast to a byte and size 1.
                                AFDXPayloadItem fsPayloadItem = new AFDXPayloadItem();
                                fsPayloadItem.afdxSigtype = eAfdxSigtype.eAfdxSigtype_afdxFsStatus;
                                fsPayloadItem.FDSetID = fdsi.FDSetID;
                                fsPayloadItem.FSAddress = fsi.FSAddress;
                                fsPayloadItem.name = fsi.FSName;
                                fsPayloadItem.offset = fsi.FSAddress;
                                fsPayloadItem.value = new byte[1];
                                fsPayloadItem.value[0] = (byte)curFSValue;
                                fsPayloadItem.size = 1;
                                fsPayloadItem.Modified = false;
                                pldItems.Add(fsPayloadItem);
                            }

                            //Walk all signals of a specific FS
                            foreach (IMappedSignal sigi in fsi.Signals)
                            {
                                // One item is added per mapped signal of every FS, whether or not
                                // a value was stored for it. Its buffer starts zero-filled with
                                // the bit count rounded up to whole bytes: 12 bits give (12 + 7) /
                                // 8 = 2 bytes, 8 bits give 1.
                                AFDXPayloadItem pldItem = new AFDXPayloadItem();

                                // Set the signal length 
                                byte[] sigValue = new byte[(sigi.Signal.Bitcount + 7) / 8];

                                // store the signal value here
                                AFDXSignalPersistor sigValueAsStr = null;
                                byte[] binaryValue = null;
                                // Without a stored value a signal counts as empty only when the FS
                                // value is NO, the row is set to transmit and the signal is not a
                                // container; the FS name is added once per such signal, so one
                                // name can appear several times.
                                eAfdxSigtype afdxType = COMdbAccessor.GetAfdxSignalType(sigi);

                                // check if the signal contains data
                                if(signalPersistorsMap.TryGetValue(sigi, out sigValueAsStr))
                                {
                                    AfdxSignalValue.Serialize(COMdbAccessor.GetAfdxSignalType(sigi), sigValueAsStr.Value, ref binaryValue, ref dbgSignalInfo);
                                }
                                else if (curFSValue == AFDXDBConst.FSValues.NO && msgRow.Transmit == true && afdxType != eAfdxSigtype.eAfdxSigtype_afdxSignalContainer)
                                {
                                    // if not, report an EMPTY signal
                                    emptySignals.Add(fsi.FSName);
                                }

                                // is the signal binary data available?
                                if (binaryValue != null)
                                {
                                    // in case its a container, its data do not have the length of the container on the bus
                                    // binaryValue.Length is less than sigValue.length
                                    // but in serialize we resize the "byte[] SigValue"
                                    // with the link sin the container
                                    // also if a string (strings are always first substituted to 0 by the expression 
                                    //                   AFDXDBConst.AFDXEmptyFSStringCaption, e.g. "-Empty-", 
                                    //                   so its bytes as AFDXEmptyFSStringCaption are used

                                    if (sigValue.Length == binaryValue.Length || afdxType == eAfdxSigtype.eAfdxSigtype_afdxSignalContainer || afdxType == eAfdxSigtype.eAfdxSigtype_afdxSignalString)
                                    {
                                        // Serialized bytes replace the zero buffer when the
                                        // lengths match, and always for containers and strings; a
                                        // fixed-size signal whose serialized length differs is
                                        // sent as zeros, e.g. a 2-byte signal serialized into 4
                                        // bytes.
                                        sigValue = binaryValue;
                                    }
                                }

                                // The boolean result is not read; the item is added with FDSetID
                                // and FSAddress set in every case.
                                SignalInstanceToPayloadItem(sigi, sigValue, ref pldItem);
                                pldItem.FDSetID = fdsi.FDSetID;
                                pldItem.FSAddress = fsi.FSAddress;
                                pldItems.Add(pldItem);
                            } //End foreach (IMappedSignal sigi in fsi.Signals)

                        } // End foreach (FSAdapter fsi in fdsi.FSs)

                    }// End foreach (FDSAdapter fdsi in transmittablePacketPersistor.dbFr.FDSs)

                    //If empty signals exist - add this to out-of-processing error list
                    processingAborted = (emptySignals.Count > 0);

                    // Non-cyclic packets always go with no cycle command.
                    eCycleCmd cycleCmd = eCycleCmd.eCycleCmd_None;

                    if (transmittablePacketPersistor.dbFr.Cyclic == true)
                    {
                        // A cyclic packet is switched on when its row transmits and off otherwise;
                        // a pending single shot overrides either to None.
                        cycleCmd = (msgRow.Transmit == true) ? eCycleCmd.eCycleCmd_On : eCycleCmd.eCycleCmd_Off;
                        if (msgRow.SingleShotPending == true)
                        {
                            cycleCmd = eCycleCmd.eCycleCmd_None;
                        }
                    }

                    bool triggerResult = false;

                    //If _Off tell the logging side first to stop the packet exchange before we continue.
                    //Otherwise we can get a collision within the ASession::DoStartMeasurement call.
                    //AFDXSignalPacekt.dll might be busy.
                    bool doEmptyTransmit = processingAborted && transmittablePacketPersistor.dbFr.Cyclic && cycleCmd == eCycleCmd.eCycleCmd_On && msgRow.PrevTransmitState;
                    // Empty signals normally block the send. The exception is a cyclic packet that
                    // was transmitting before and is still switched on: it is sent with Off
                    // instead, e.g. aborted, cyclic, On and PrevTransmitState true give
                    // suppressTransmit false and cycleCmd Off.
                    bool suppressTransmit = processingAborted;
                    if (doEmptyTransmit)
                    {
                        suppressTransmit = false;
                        cycleCmd = eCycleCmd.eCycleCmd_Off;
                    }

                    // Both the declaration channel and the transmit channel must be valid;
                    // otherwise this pair is skipped and the method ends with true.
                    if (AFDXIGSignalManager.IsValidADFXChannel(transmittablePacketPersistor.cfFr.DeclarationChannel) &&
                        AFDXIGSignalManager.IsValidADFXChannel(transmittablePacketPersistor.cfFr.Channel))
                    {
                        if (suppressTransmit == false)
                        {
                            // A zero default is never used. With default 0x0A000001 and packet
                            // source IP 0 the default is taken; with a non-zero packet source IP
                            // it is taken only when override is on.
                            bool useDefaultSourceIP = (mBlock.BlockConfiguration.DefaultSourceIP != 0) && (transmittablePacketPersistor.dbFr.SourceIP == 0);
                            //If default sourceIP is set,  override packets source IP is set OR the message source IP is defined as 0 then use default ip for ipv4 and preset port in the ipv6 type
                            useDefaultSourceIP |= (mBlock.BlockConfiguration.OverrideSourceIP && mBlock.BlockConfiguration.DefaultSourceIP != 0); //message override overrides all individual message settings

                            // When the default source IP is used and the packet has no source port
                            // (0), its destination port doubles as source port, e.g. destination
                            // 1024 gives source 1024.
                            triggerResult = mBlock.SendPacket(transmittablePacketPersistor.dbFr.Name, useDefaultSourceIP ? mBlock.BlockConfiguration.DefaultSourceIP : transmittablePacketPersistor.dbFr.SourceIP, transmittablePacketPersistor.dbFr.DestIP, transmittablePacketPersistor.dbFr.VLID,
                                useDefaultSourceIP && transmittablePacketPersistor.dbFr.SourceUDPPort == 0 ? transmittablePacketPersistor.dbFr.DestinationUDPPort : transmittablePacketPersistor.dbFr.SourceUDPPort, transmittablePacketPersistor.dbFr.DestinationUDPPort, transmittablePacketPersistor.dbFr.ID, //Identifiers
                                transmittablePacketPersistor.cfFr.Channel, cycleCmd, transmittablePacketPersistor.cfFr.Line, 0, transmittablePacketPersistor.dbFr.PayloadSize, pldItems.ToArray(),
                                singleShotAfterReloadOfCyclicPacket);

                            // Cleared once a send was attempted, so the next call for this row
                            // computes the cycle command from Transmit again.
                            msgRow.SingleShotPending = false;
                        }

                        // A failed send switches the row off and redraws the grid; a blocked send
                        // leaves triggerResult false, so it lands here as well.
                        if (triggerResult == false || processingAborted)
                        {
                            msgRow.Transmit = false;
                            ((DevExpress.XtraGrid.Views.Base.BaseView)gridViewPackets).Invalidate();
                        }

                        if (emptySignals.Count > 0)
                        {
                            // The message names the row's packet, not the FS names collected in
                            // emptySignals.
                            mBlock.ReportErrorModal(string.Format(JaldaNex.AFDX.IG.Properties.Resources.RID_STR_FMT_EMPTYSIGNALFOUND, msgRow.PacketName), true);
                        }

                        // Returns the send result, which is false also when the send was blocked.
                        return triggerResult;
                    }
                } //End foreach(var transmittablePacketPersistor in transmittablePacketsPersistors
            }

            return true;
        }

        /// <summary>
        /// Transforms a symbol view signal value to a physical afdx signal value representation
        /// </summary>
        /// <param name="sig"></param>
        /// <param name="sigValue"></param>
        /// <param name="pldItem"></param>
        private bool SignalInstanceToPayloadItem(IMappedSignal sig, byte[] sigValue, ref AFDXPayloadItem pldItem)
        {
			// Name, start-bit offset and type are set before any length check, so a rejected value
			// still leaves them on the item; size and value are set only when the method returns
			// true.
			if (sig != null && sigValue != null)
			{
				pldItem.name = sig.Signal.Name;

				// Database supplies the required parameters
				pldItem.offset = (uint) sig.Startbit; // compute bit offset
				// Signal byte length from its bit count, rounded up: 20 bits give 3 bytes.
				UInt32 sigByteLen = (UInt32) (((sig.Signal.Bitcount + 7)) / 8);

                pldItem.afdxSigtype = COMdbAccessor.GetAfdxSignalType(sig);

                if (pldItem.afdxSigtype == eAfdxSigtype.eAfdxSigtype_afdxSignalContainer || pldItem.afdxSigtype == eAfdxSigtype.eAfdxSigtype_afdxSignalString)
				{
				    // Variable-length types accept shorter values and keep their own length as
				    // size: strings up to the full byte length, containers up to the byte length
				    // minus the length-info bytes they reserve. E.g. a 5-byte value for an 8-byte
				    // string gives size 5; a longer value falls through to return false.
				    if (sigValue.Length <= (sigByteLen - ((pldItem.afdxSigtype == eAfdxSigtype.eAfdxSigtype_afdxSignalContainer) ? (int)AFDXDBConst.AFDXSignalLengthInfoByteCount : 0))){
                        pldItem.size = (uint)sigValue.Length;
                        pldItem.value = new byte[pldItem.size];
                        // The value is copied into a new array, so the item does not share the
                        // caller's buffer.
                        Array.Copy(sigValue, pldItem.value, pldItem.value.Length);
                        return true;
                    }
				}
                else if (sigValue.Length == sigByteLen)
				{
                    // Fixed-size types need an exact length: a 2-byte signal accepts a 2-byte
                    // value and rejects a 3-byte one.
                    pldItem.size = sigByteLen;
                    pldItem.value = new byte[pldItem.size];
                    Array.Copy(sigValue, pldItem.value, pldItem.value.Length);

                    return true;
				}
			}
			return false;
		}

        /**
         * TOOLSTRIP MENTHODS
         * */

        /// <summary>
        /// Let the symbol selection dialog open for packets (Message) and signals
        /// </summary>
        private void ToolStripTopBtnAddFrames_Click(object sender, EventArgs e)
        {
            // SymbolSelection Dialog
            SymbolSelectionDialog dlg = mBlock.CANwinApp.GetSymbolSelectionDialog() as SymbolSelectionDialog;

			// The dialog comes from the application; a null result or another dialog type ends the
			// click without action.
			if (dlg == null)
			{
				return; // something unreasonable happened
			}

            // Clearing first means only items picked in this session are added.
            dlg.SelectedItems.Clear();
            dlg.SelectableSymbolTypes = (SymbolTypes) 1; // Messages only to browse
            dlg.Options.MultiSelect = true;
            dlg.Options.Hexadecimal = AFDXIGBlock.IsHex;
            dlg.Options.VisibleBusTypes = BusTypes.AFDX;
            // Apply adds the current selection while the dialog is still open; OK adds the final
            // selection through the same method.
            dlg.DialogApplied += SymbolSelectionDialog_DialogApplied;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
				OnSymbolSelectionPacketsOrSignalsAdded(dlg.SelectedItems);
            }

            // Removing the handler keeps it from piling up, since both add buttons subscribe it to
            // the dialog on each click.
            dlg.DialogApplied -= SymbolSelectionDialog_DialogApplied;
        }

        /// <summary>
        /// Let the symbol selection dialog open for packets (Message) and signals, but also allowing PSEG's
        /// </summary>
        private void ToolStripTopBtnAddPacketsViaSignals_Click(object sender, EventArgs e) 
        {
            // SymbolSelection Dialog
            SymbolSelectionDialog dlg = mBlock.CANwinApp.GetSymbolSelectionDialog() as SymbolSelectionDialog;

            if (dlg == null)
            {
                return; // something unreasonable happened
            }

            dlg.SelectedItems.Clear();
            // Same setup as the packet button apart from the selectable symbol types.
            dlg.SelectableSymbolTypes = (SymbolTypes)0x5C08002; // Signals (including PSEG network variables) to browse
            dlg.Options.MultiSelect = true;
            dlg.Options.Hexadecimal = AFDXIGBlock.IsHex;
            dlg.Options.VisibleBusTypes = BusTypes.AFDX;
            dlg.DialogApplied += SymbolSelectionDialog_DialogApplied;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                OnSymbolSelectionPacketsOrSignalsAdded(dlg.SelectedItems);
            }

            dlg.DialogApplied -= SymbolSelectionDialog_DialogApplied;
        }

        /// <summary>
        /// Called when the symbol selection dialog apply button is pressed
        /// </summary>
        private void SymbolSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
        {
            // A sender of another type is ignored.
            SymbolSelectionDialog dlg = sender as SymbolSelectionDialog;
            if (dlg == null)
            {
                return;
            }
            OnSymbolSelectionPacketsOrSignalsAdded(dlg.SelectedItems);
        } 

        /// <summary>
        /// Open another afdx configuration file and attach it to the present one
        /// </summary>
        private void ToolStripTopBtnConfigAppend_Click(object sender, EventArgs e)
        {
            if (this.openFileDialogAXC.ShowDialog() == DialogResult.OK)
            {
                // Passing true appends the file's packets to mPacketGridRows; the block is marked
                // modified and all messages revalidated whatever the call returns.
                mSignalManager.DeSerializeAXC(openFileDialogAXC.FileName, true, mBlock.DatabaseProvider, ref mPacketGridRows);

                mBlock.SetModifiedFlag();

                ValidateAllMessages();
            }
        }

        /// <summary>
        /// Open a new afdx configuration file
        /// </summary>
        private void ToolStripTopBtnConfigOpen_Click(object sender, EventArgs e)
        {
            if (this.openFileDialogAXC.ShowDialog() == DialogResult.OK)
            {
                // A failed load returns here, leaving the block configuration and the source IP
                // display unchanged.
                if (!mSignalManager.DeSerializeAXC(openFileDialogAXC.FileName, false, mBlock.DatabaseProvider, ref mPacketGridRows))
                {
                    return;
                }

                //Sync configuration: the block's configuration takes the loaded packets and stays
                //the one the signal manager edits (Append, adding packets).
                mBlock.BlockConfiguration.ADFXPackets.Clear();
                // The packets are copied into the block's existing configuration object, which the
                // signal manager is then pointed at, so both edit one instance.
                foreach (AFDXPacketPersistor afdxPacketPersistor in mSignalManager.BlockConfiguration.ADFXPackets)
                {
                    mBlock.BlockConfiguration.ADFXPackets.Add(afdxPacketPersistor);
                }
                mSignalManager.BlockConfiguration = mBlock.BlockConfiguration;
                {
                    //Update source IP on GUI
                    string ipValue = string.Empty;
                    if (mBlock.BlockConfiguration.DefaultSourceIP != 0)
                    {
                        // The default source IP is held as a 32-bit number with the first octet in
                        // the high byte. GetBytes yields host-order bytes, little-endian on
                        // typical hosts, so they are reversed: 0x0A000001 gives 01 00 00 0A,
                        // reversed 0A 00 00 01, shown as 10.0.0.1. Zero shows as empty text.
                        byte[] ipAsBytes = BitConverter.GetBytes(mBlock.BlockConfiguration.DefaultSourceIP);
                        Array.Reverse(ipAsBytes);
                        ipValue = new IPAddress(ipAsBytes).ToString();
                    }
                    toolStripTopEditSrcIP.Text = ipValue;
                    // The menu caption shows which source IP mode the loaded configuration uses.
                    toolStripTopMenuSrcIP.Text = mBlock.BlockConfiguration.OverrideSourceIP ? toolStripTopMenuSrcIPUseForAllMessages.Text : toolStripTopMenuSrcIPUseWhenUndefined.Text;
                }
                mBlock.SetModifiedFlag();

                ValidateAllMessages();
            }
        }

        /// <summary>
        /// Save the current configuration under another afdx symbols file name
        /// </summary>
        private void ToolStripTopBtnConfigSaveAs_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialogAXC.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(saveFileDialogAXC.FileName))
                {
                    File.Delete(saveFileDialogAXC.FileName);
                }

                // Writes the signal manager's configuration, which after Open is the block's
                // configuration object.
                mSignalManager.SerializeAXC(saveFileDialogAXC.FileName);
            }
        }

        /// <summary>
        /// Transmit all afdx messages which are selected afdx messages by one transmit processing step
        /// </summary>
        private void ToolStripTopBtnSendSelectedPackets_Click(object sender, EventArgs e)
        {
            List<AFDXPacketGridRow> msgRowList = new List<AFDXPacketGridRow>();
            bool changedState = false;

            // GetSelectedPackets fills the list; when it fails nothing is sent, but the grid is
            // still redrawn.
            if (GetSelectedPackets(ref msgRowList))
            {
                foreach (AFDXPacketGridRow msgRow in msgRowList)
                {
                    bool cycleModeEnabled = false;
                    if (msgRow.DbcPacket != null)
                    {
                        cycleModeEnabled = msgRow.DbcPacket.Cyclic;
                    }
                    // A cyclic packet already transmitting is skipped because it is on already; a
                    // non-cyclic packet is sent on every click, and a stopped cyclic packet is
                    // switched on. Invalid rows are never switched.
                    if ( (msgRow.Transmit == false) || (cycleModeEnabled == false) )
                    {
                        if (mInvalidMessages.ContainsKey(msgRow.KeyIdx) == false)
                        {
                            msgRow.Transmit = true;

                            // The signal manager learns of the new Transmit state before
                            // SendPacketRow reads the row.
                            mSignalManager.OnPacketChange(msgRow, mPacketGridRows);

                            // The result is not read; SendPacketRow may itself reset Transmit when
                            // the send fails.
                            SendPacketRow(msgRow); // inside this !cyclic updates the TX Mode

                            changedState = true;
                        }
                    }
                }
            }

            if (changedState)
            {
                // The block is marked modified only when at least one row was switched.
                mBlock.SetModifiedFlag();
            }

            ((DevExpress.XtraGrid.Views.Base.BaseView)gridViewPackets).Invalidate();
        }

        /**
         * TREE_LIST
         * */

        private void TreeListFS_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Only while a node has focus are non-FS rows left without an editor; FS rows keep the
            // default one.
            if (mFSTree.FocusedNode != null)
            {
                IFSTreeRow node = mFSTree.GetDataRecordByNode(e.Node) as IFSTreeRow;
                if (!(node is FSViewRowFS))
                {
                    e.RepositoryItem = null;
                }
            }
        }

        private void RebuildSignalFilter()
        {
            // mSelectedFSs maps a packet's KeyIdx to its selected FS addresses, and
            // mSelectedPacketIdxsFSTree holds packets selected as a whole; both are rebuilt from
            // the current selection.
            mSelectedFSs.Clear();
            mSelectedPacketIdxsFSTree.Clear();

            IEnumerator selectedNodes = mFSTree.Selection.GetEnumerator();
            while (selectedNodes.MoveNext())
            {
                IFSTreeRow selectedNode = mFSTree.GetDataRecordByNode((TreeListNode)selectedNodes.Current) as IFSTreeRow;
                TreeListNode node = (TreeListNode)selectedNodes.Current;
                if (selectedNode != null)
                {
                    List<FSViewRowFS> selectedFSNodes = new List<FSViewRowFS>();

                    if (selectedNode is FSViewRowPacket)
                    {
                        // With filtering on, a selected packet stands for its visible FS children
                        // only; unfiltered, it is recorded as a whole packet.
                        if (mFSTree.OptionsBehavior.EnableFiltering)
                        {
                            foreach (TreeListNode fsNode in node.Nodes)
                            {
                                if (fsNode.Visible == true)
                                {
                                    IFSTreeRow fsTreeRow = mFSTree.GetDataRecordByNode(fsNode) as IFSTreeRow;
                                    if (fsTreeRow is FSViewRowFS)
                                    {
                                        selectedFSNodes.Add(fsTreeRow as FSViewRowFS);
                                    }
                                }
                            }
                        }
                        else
                        {
                            mSelectedPacketIdxsFSTree.Add(selectedNode.KeyIdx);
                        }
                    }

                    if (selectedNode is FSViewRowFS)
                    {
                        selectedFSNodes.Add(selectedNode as FSViewRowFS);
                    }

                    // FS rows of packet 3 with addresses 4 and 8 give mSelectedFSs[3] = {4, 8}.
                    // Selecting a packet and one of its FSs under a filter adds that address
                    // twice.
                    foreach (FSViewRowFS selectedFSNode in selectedFSNodes)
                    {
                        List<uint> selectedFSAddresses = null;

                        if (mSelectedFSs.TryGetValue(selectedFSNode.KeyIdx, out selectedFSAddresses) == true)
                        {
                            selectedFSAddresses.Add(selectedFSNode.FSAddress);
                        }
                        else
                        {
                            selectedFSAddresses = new List<uint>();
                            mSelectedFSs[selectedFSNode.KeyIdx] = selectedFSAddresses;
                            selectedFSAddresses.Add(selectedFSNode.FSAddress);
                        }
                    }
                }
            }

            // selected whole packets will be handled by the cyclic packet assignment when 
            // the signaldisplay is updating its rows
            // the offline cnic-simulation will have performance problems
            // when selecting whole packets (e.g. which have plenty of payload data which are 0)
            foreach (uint selectedPacketIdx in mSelectedPacketIdxsFSTree)
            {
                // A whole-packet selection overrides FS selections of the same packet: packet 3
                // selected whole plus FS 3/8 removes entry 3.
                mSelectedFSs.Remove(selectedPacketIdx);
            }
        }

        private void TreeListFS_SelectionChanged(object sender, EventArgs e)
        {
            // The filter is rebuilt before the grid data is refreshed.
            RebuildSignalFilter();

            mSignalGrid.RefreshDataSource();
        }

        private void TreeListFS_ShowingEditor(object sender, CancelEventArgs e)
        {
            // does the same as getCustomNodeCellEdit
            // cancels editor if editor is not FSViewRowFS

            e.Cancel = true; //Defaults to canceled
            // Editing is denied unless the focused node is an FS row; with no focused node it
            // stays cancelled.
            if (mFSTree.FocusedNode != null)
            {
                IFSTreeRow node = mFSTree.GetDataRecordByNode(mFSTree.FocusedNode) as IFSTreeRow;
                e.Cancel = !(node is FSViewRowFS);
            }
        }

        private void FSTreeFSFilterCombo_TextUpdate(object sender, EventArgs e)
        {
            // Filtering is switched on so FilterNodes applies the current text, then left on only
            // for non-empty text; RebuildSignalFilter reads this flag to choose between visible
            // children and whole packets.
            mFSTree.OptionsBehavior.EnableFiltering = true;
            mFSTree.FilterNodes();
            mFSTree.OptionsBehavior.EnableFiltering = funcSetTreeFSFilterCombo.Text.Length > 0;

            RebuildSignalFilter();

            gridViewSignals.RefreshData();
        }

        /**
         * GRID_VIEW
         * */

        private void GridViewSignals_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only edits of the FS value column are handled.
            if (e.Column == colSigFSValue)
            {
                AFDXSignalGridRow sgr = gridViewSignals.GetRow(e.RowHandle) as AFDXSignalGridRow;
                if (sgr != null)
                {
                    // Track all packet keys that have signal changes - start tracking
                    mSignalManager.BeginTrackingPacketChanges();

                    // The value must be the name of an FSValues member; Enum.Parse throws for any
                    // other text or for null.
                    string value = e.Value as string;
                    // The previous value is kept so a denied switch can be undone.
                    AFDXDBConst.FSValues curFSValue = sgr.FSValue;
                    sgr.FSValue = (AFDXDBConst.FSValues)Enum.Parse(typeof(AFDXDBConst.FSValues), value);

		            if(sgr.FSValue == AFDXDBConst.FSValues.NO)
                    {
                        string emptyFSName = string.Empty;
                        // A switch to NO stays only when HasEmptySignals returns true; otherwise
                        // the old value returns, or ND if it was NO already: ND to NO denied gives
                        // ND, NO to NO denied gives ND.
                        if(mSignalManager.HasEmptySignals(sgr.KeyUID, sgr.FSAddress, ref emptyFSName, true) == false)
                        {
                            if (curFSValue == AFDXDBConst.FSValues.NO)
                            {
                                curFSValue = AFDXDBConst.FSValues.ND;
                            }
                            sgr.FSValue = curFSValue;
                            gridViewSignals.HideEditor();
                            mBlock.ReportErrorModal(string.Format(JaldaNex.AFDX.IG.Properties.Resources.RID_STR_FMT_SWITCHTOFSNODENIED, emptyFSName), true);
                        }
	                }

                    gridViewSignals.RefreshData();
                    // EndTrackingPacketChanges returns the packet keys touched since the tracking
                    // began; they are validated and sent after both views are redrawn.
                    mFSTree.Refresh();

                    // send all tracked packet keys that have signal changes - end tracking
                    SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
                }
            }
        }

        private void FSTree_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            IFSTreeRow node = mFSTree.GetDataRecordByNode(e.Node) as IFSTreeRow;
            if (node != null)
            {
                if (node is FSViewRowFS)
                {
                    string value = e.Value as string;
                    // A non-string value is ignored and no tracking is begun.
                    if (value != null)
                    {
                        // Track all packet keys that have signal changes - start tracking
                        mSignalManager.BeginTrackingPacketChanges();
                      
                        node.FSValue = (AFDXDBConst.FSValues) Enum.Parse(typeof(AFDXDBConst.FSValues), value);

						string emptyFSName = string.Empty;
                        // Unlike the signal grid, a denied switch to NO always falls back to ND
                        // here.
                        if (node.FSValue == AFDXDBConst.FSValues.NO && mSignalManager.HasEmptySignals(node.KeyUID, node.FSAddress, ref emptyFSName, true) == false)
                        {
                            node.FSValue = AFDXDBConst.FSValues.ND;
							// maybe edit mode was no yet stopped here
							mBlock.ReportErrorModal(string.Format(JaldaNex.AFDX.IG.Properties.Resources.RID_STR_FMT_SWITCHTOFSNODENIED, emptyFSName), true);
                        }

                        mFSTree.Refresh();
                        gridViewSignals.RefreshData();

                        // send all tracked packet keys that have signal changes - end tracking
                        SendChangedPackets(ValidateChangedPackets(mSignalManager.EndTrackingPacketChanges()));
                    }
                }
            }
        }

        private void FSTree_MouseDown(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = mFSTree.CalcHitInfo(e.Location);

            // Clear Selection to enable mutliselection if user clicks on blank space
            if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Empty)
            {
                // A left click without modifier keys on empty tree space clears the selection;
                // clicks with Ctrl or Shift keep it.
                if (e.Button == System.Windows.Forms.MouseButtons.Left && Control.ModifierKeys == 0)
                {
                    mFSTree.Selection.Clear();
                }
            }
        }

        /**
         * CONTEXT_MENU
         * */

        private void MenuItemPacketRemove_Click(object sender, EventArgs e)
        {
            // Same removal call as the Delete key in the packet grid.
            RemoveSelectedPackets(false);
        }

        /**
        * PACKET_GRID
        * */
        private void PacketGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelectedPackets(false);
            }
            // Ctrl+A selects every row of the packet grid.
            if (e.KeyCode == Keys.A && e.Control)
            {
                gridViewPackets.SelectAll();
            }                   
        }

    }//End Class

}//End namespace
