/*
 * Hosts the editing window of an AFDX interactive generator block: a packet grid, a signal grid
 * and an FS tree, each bound to a row collection this control owns. The constructor ties the
 * block's signal manager to the packet rows, loads any saved packet configuration and shows the
 * stored default source IP in the toolbar. Host callbacks for database changes, measurement start
 * and stop, and activation reload or repaint the grids. While a measurement runs, cyclic packets
 * marked for transmit are sent again and those keyed in the invalid-message map are switched off.
 * Symbol selection adds database frames as new packet rows and reports those that failed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

using JaldaNex.AFDX;
using JaldaNex.AFDX.IG.AFDXDBAdapter;
using JaldaNex.AFDX.IG.Bindings;
using JaldaNex.AFDX.IG.PacketDataExchange;
using JaldaNex.AFDX.IG.Persistors;
using Vector.COMdbLib;
using Vector.Common.DevExpress;
using Vector.SymbolSelection;

using JaldaNex.AFDX.IG.Properties;

namespace JaldaNex.AFDX.IG
{
    public partial class AFDXIGBlockWnd : UserControl
    {
        private AFDXIGBlock mBlock;

        /// <summary>
        /// Packet set the signal manager fills from the database; OnDatabaseChanged empties it
        /// before reloading.
        /// </summary>
        private AFDXPacketSetDBCAdapter mDBPacketProvider = new AFDXPacketSetDBCAdapter();

        private AFDXDataExchangeClient mDataExchangeClient;

        private bool mIsDragOverInProgress = false;

        /// <summary>
        /// Set by OnStartMeasurement and cleared by OnStopMeasurement; StopInvalidMessages does
        /// nothing while it is false.
        /// </summary>
        private bool mMeasurementRunning = false;

        /// <summary>
        /// If a symbol selection list has at most this many items (10), each added row is selected,
        /// scrolled into view and focused; longer lists leave the selection cleared.
        /// </summary>
        private readonly int mMaxPacketsAutoSelect = 10;

        private FSTreeRows mFSTreeRows = new FSTreeRows();

        private AFDXPacketGridRows mPacketGridRows = new AFDXPacketGridRows();

        private AFDXIGSignalManager mSignalManager;

        private Dictionary<uint, List<uint>> mSelectedFSs = new Dictionary<uint, List<uint>>();

        private List<uint> mSelectedPacketIdxsFSTree = new List<uint>();

        private AFDXSignalGridRows mSignalGridRows = new AFDXSignalGridRows();

        private XtraGridGeneralService mVGridServicePackets;

        private XtraGridGeneralService mVGridServiceSignals;

        /// <summary>
        /// Keyed by packet KeyIdx; StopInvalidMessages only tests whether a row's key is present.
        /// </summary>
        private Dictionary<uint, List<uint>> mInvalidMessages = new Dictionary<uint, List<uint>>();

        private Bitmap stateStart = new Bitmap(Resources.State_Start);

        private Bitmap stateStop = new Bitmap(Resources.State_Stop);

        private Bitmap stateStartedDisabled = new Bitmap(Resources.State_Started_Disabled);

        private Bitmap stateStoppedDisabled = new Bitmap(Resources.State_Stopped_Disabled);

        private Color mColorFSFT = Color.FromArgb(255, 255, 201);

        private Color mColorFSNCD = Color.FromArgb(225, 239, 255);

        private Color mColorFSND = Color.FromArgb(255, 239, 255);

        private Color mColorFSNO = Color.FromArgb(255, 255, 255);

        private Color mColorInvalidMsg = Color.FromArgb(255, 180, 180);

        private Brush mEmptySigValNOStateBrush = new SolidBrush(Color.FromArgb(255, 180, 180));

        private Color mColorEmptySigVal = Color.FromArgb(210, 210, 210);

        private Brush mOutRangeValueBrush = new SolidBrush(Color.LightYellow);



        public AFDXIGBlockWnd(AFDXIGBlock block)
        {
            mBlock = block;
            mDataExchangeClient = new AFDXDataExchangeClient(mBlock);

            mSignalManager = new AFDXIGSignalManager(mBlock, mDBPacketProvider, mBlock.BlockConfiguration);

            InitializeComponent();

            mVGridServicePackets = new XtraGridGeneralService(this.gridViewPackets);
            mVGridServiceSignals = new XtraGridGeneralService(this.gridViewSignals);

            // The grids and tree are bound to these collections, which later code changes in place
            // and then refreshes.
            this.mPacketGrid.DataSource = mPacketGridRows;
            this.mSignalGrid.DataSource = mSignalGridRows;
            this.mFSTree.DataSource = mFSTreeRows;

            if (this.reposItemTransmitButton.Buttons.Count > 0)
            {
                this.reposItemTransmitButton.Buttons[0].Caption = Properties.Resources.RID_STR_SENDEDITORCAPTION;
            }

            // A saved configuration is loaded only when the block already holds packets; the rows
            // are passed by ref so the manager can add to mPacketGridRows.
            if (mBlock.BlockConfiguration.ADFXPackets.Count > 0)
            {
                mSignalManager.LoadConfiguration(mBlock.DatabaseProvider, ref mPacketGridRows);

                // Selects and focuses the first packet row, then sets the tree selection to its
                // top-level nodes.
                if (gridViewPackets.DataRowCount > 0)
                {
                    this.gridViewPackets.SelectRow(0);
                    this.gridViewPackets.FocusedRowHandle = 0;

                    this.mFSTree.Selection.Set(this.mFSTree.Nodes);
                }
            }

            string ipString = string.Empty;
            // Zero means no default IP, and the edit box stays empty.
            if (mBlock.BlockConfiguration.DefaultSourceIP != 0)
            {
                byte[] bytes = BitConverter.GetBytes(mBlock.BlockConfiguration.DefaultSourceIP);

                Array.Reverse(bytes);
                IPAddress defaultSourceIPAddress = new IPAddress(bytes);
                ipString = defaultSourceIPAddress.ToString();
            }
            this.toolStripTopEditSrcIP.Text = ipString;
            // The menu caption repeats the text of whichever mode item matches OverrideSourceIP.
            this.toolStripTopMenuSrcIP.Text = mBlock.BlockConfiguration.OverrideSourceIP ? this.toolStripTopMenuSrcIPUseForAllMessages.Text : this.toolStripTopMenuSrcIPUseWhenUndefined.Text;

            ValidateAllMessages();
        }


        public event ControlKeyHandler ControlKeyDownHandler;
        public event ControlKeyHandler ControlKeyUpHandler;

        protected Color ColorFSFT
        {
            get { return this.mColorFSFT; }
        }
        protected Color ColorFSNCD
        {
            get { return this.mColorFSNCD; }
        }
        protected Color ColorFSND
        {
            get { return this.mColorFSND; }
        }
        protected Color ColorFSNO
        {
            get { return this.mColorFSNO; }
        }

        public void OnActivatedChanged(bool activated)
        {
            gridViewPackets.Invalidate();
        }

        public void RevalidateAllMessages()
        {
            // Gathers the KeyUID of every packet row and revalidates them all in one call.
            var keyUIDs = mPacketGridRows.Select(row => row.KeyUID);
            ValidateChangedPackets(keyUIDs.ToList());
        }

        public void OnDatabaseChanged()
        {
            // All three collections are emptied first so no rows from the previous database
            // survive the reload.
            this.mPacketGridRows.Clear();
            this.mSignalGridRows.Clear();
            this.mDBPacketProvider.AFDXPackets.Clear();

            this.mSignalManager.LoadConfiguration(this.mBlock.DatabaseProvider, ref this.mPacketGridRows);

            // Refreshing is needed because the bound collections were changed in place rather than
            // replaced.
            this.mPacketGrid.RefreshDataSource();
            this.mSignalGrid.RefreshDataSource();
            this.mFSTree.Refresh();

            ValidateAllMessages();

            if (gridViewPackets.DataRowCount > 0)
            {
                this.gridViewPackets.SelectRow(0);
                this.gridViewPackets.FocusedRowHandle = 0;
            }

        }

        public void OnDatabaseClosing(string networkName)
        {
        }

        public void OnStartMeasurement()
        {
            // If the IP box still has focus, its Leave handler is run by hand so a pending edit is
            // taken before the box is disabled.
            if (toolStripTopEditSrcIP.Focused)
            {
                toolStripTopEditSrcIP_Leave(this, new EventArgs());
            }

            // The flag must be set before StopInvalidMessages, which returns at once when it is
            // false.
            mMeasurementRunning = true;
            StopInvalidMessages();
            this.toolStripTopEditSrcIP.Enabled = false;
            this.toolStripTopMenuSrcIP.Enabled = false;
            this.gridViewPackets.Invalidate();

            // Cyclic packets are resent only when the block is activated.
            if (this.mBlock.Activated)
            {
                RetriggerActiveCyclicMessages();
            }
        }

        public void OnStopMeasurement()
        {
            mMeasurementRunning = false;
            // Closes any open in-place editor in the packet grid before the repaint, then
            // re-enables the source IP controls.
            this.gridViewPackets.CloseEditor();
            this.gridViewPackets.Invalidate();
            this.toolStripTopEditSrcIP.Enabled = true;
            this.toolStripTopMenuSrcIP.Enabled = true;
            this.toolStripTopMenuSrcIPUseWhenUndefined.Enabled = true;
            this.toolStripTopMenuSrcIPUseForAllMessages.Enabled = true;
        }

        public void StopInvalidMessages()
        {
            if (!mMeasurementRunning)
            {
                return;
            }

            bool packetStopped = false;
            foreach (AFDXPacketGridRow row in mPacketGridRows)
            {
                // Only rows with a database packet that are cyclic, marked for transmit and keyed
                // in mInvalidMessages are switched off; others keep their state.
                if (row.DbcPacket != null && row.Transmit && row.DbcPacket.Cyclic && mInvalidMessages.ContainsKey(row.KeyIdx))
                {
                    row.Transmit = false;
                    packetStopped = true;
                }
            }

            // The grid is refreshed only if at least one row was switched off.
            if (packetStopped)
            {
                gridViewPackets.RefreshData();
            }
        }

        public void RetriggerActiveCyclicMessages()
        {
            foreach (AFDXPacketGridRow row in mPacketGridRows)
            {
                // Non-cyclic rows and rows without a database packet are skipped; each qualifying
                // row is sent once.
                if (row.DbcPacket != null && row.Transmit && row.DbcPacket.Cyclic)
                {
                    SendPacketRow(row);
                }
            }
        }

        /// <summary>
        /// Returns the keys of the rows actually added, in list order.
        /// </summary>
        private List<string> AddSymbolSelectionPackets(IList<SymbolSelectionItem> list)
        {
            List<string> keys = new List<string>();
            // The selection is cleared first so that only newly added rows end up selected.
            this.gridViewPackets.ClearSelection();
            List<string> noInsertMsg = new List<string>();

            foreach (SymbolSelectionItem ssItem in list)
            {
                // Null items are skipped and are not counted as failures.
                if (ssItem == null)
                {
                    continue;
                }
                try
                {
                    IFrame dbMsg = this.GetMessageBySymbolSel(ssItem);
                    String newRowKey = null;
                    UInt32 msgChannel = 0;
                    msgChannel = mBlock.DatabaseProvider.GetMessageDefaultChannel(dbMsg);

                    // A row is added only when the frame is found, its default channel is a valid
                    // AFDX channel and AddDbPacket succeeds; a frame rejected without an exception
                    // is neither added nor reported.
                    if ((dbMsg != null) && AFDXIGSignalManager.IsValidADFXChannel(msgChannel) && mSignalManager.AddDbPacket(dbMsg, msgChannel, ref mPacketGridRows, out newRowKey, false))
                    {
                        keys.Add(newRowKey);

                        if (list.Count <= mMaxPacketsAutoSelect)
                        {
                            // The new row is taken to be the last data row of the grid.
                            int row = this.gridViewPackets.DataRowCount - 1;
                            gridViewPackets.SelectRow(row);
                            gridViewPackets.MakeRowVisible(row);

                            gridViewPackets.FocusedRowHandle = row;

                            this.mFSTree.Selection.Set(this.mFSTree.Nodes);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exception messages are collected so one failing item does not stop the rest
                    // of the list.
                    noInsertMsg.Add(ex.Message);
                }
            }
            if (noInsertMsg.Count > 0)
            {
                string message = string.Empty;
                // A one-item list gets the single-message text; otherwise failures and total are
                // formatted in, e.g. 2 of 5.
                if (list.Count == 1)
                {
                    message = Properties.Resources.RID_STR_MODALNOINSERTMSG_ONE;
                }
                else
                {
                    message = string.Format(Properties.Resources.RID_STR_FMT_MODALNOINSERTMSG_MANY, noInsertMsg.Count, list.Count);
                }
                // One modal summary is shown, then each collected exception message goes to the
                // write window.
                mBlock.ReportErrorModal(message, false);

                foreach (string msg in noInsertMsg)
                {
                    mBlock.ReportErrorToWriteWindow(msg, false);
                }
            }
            return keys;
        }
    }
}
