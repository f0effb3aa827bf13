/*
 * Hosts the MOST ring view and the bus and device statistic panes inside a split container, and
 * passes traffic between the user and the SystemViewer controller given to the constructor. Clicks
 * in the toolbar, zoom menu, statistic menus and device boxes become controller calls. Controller
 * events subscribed in InitModelEvents flow back as status bar text, ring panel updates and
 * refreshed statistic rows. The settings object reached through the controller drives visibility,
 * splitter position, zoom and check states; it is applied once in the constructor and again on
 * every Changed event. Statistic rows are addressed by the ordinals of the two private enums, so
 * each Init*StatisticList must run before the matching Update*StatisticList. Dispose unhooks the
 * settings and controller events that the constructor hooked.
 */
namespace JaldaNex.MOST.SystemViewer.GUI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using JaldaNex.BasicTypes;


    /// <summary>
    /// Represents the GUI's main windows.
    /// </summary>
    public class MainWindow : System.Windows.Forms.UserControl
    {
        #region MEMBERS
        /// <summary>
        /// Tool tip object.
        /// </summary>
        private System.Windows.Forms.ToolTip mToolTip = new System.Windows.Forms.ToolTip();

        /// <summary>
        /// Used for the tool tip that displays booted file blocks.
        /// </summary>
        private System.Windows.Forms.Control mTooltipControl = null;

        /// <summary>
        /// Indicates that currently the device statistic combobox gets updated.
        /// </summary>
        private bool mUpdatingDeviceStatisticCombobox = false;

        /// <summary>
        /// Name of node the user currently interacts with.
        /// </summary>
        private string mNameOfNode = string.Empty;

        /// <summary>
        /// Controller that supplies settings, ring model, FCat database and statistics. It is set
        /// only by the controller constructor and stays null when the designer constructor is used.
        /// </summary>
        private readonly SystemViewer mController;
        /// <summary>
        /// Ring view created in the constructor and docked into the left panel of the split
        /// container; zoom, fit, bypass and spy icon updates are forwarded to it.
        /// </summary>
        private RingPanel mRingPanel;
        /// <summary>
        /// Regular status bar font. Active states reuse it, and inactive states get a bold copy
        /// built from its family, size and unit.
        /// </summary>
        private System.Drawing.Font mDefaultStatusBarFont = new System.Drawing.Font("Tahoma",
                                                                                           8.25F);
        #endregion

        #region CLASSENUM
        /// <summary>
        /// Each ordinal is the row index of that statistic in the device list view.
        /// InitDeviceStatisticList adds rows in this order, and UpdateDeviceStatisticList writes by
        /// the same index, so reordering members reorders the rows.
        /// </summary>
        private enum DevStatisticItems
        {
            /// <summary>
            /// Ordinal 0, the first row of the device list.
            /// </summary>
            DS_Ctrl_Tx_Frames_s,
            DS_Ctrl_Tx_Frames_total,
            DS_Ctrl_Tx_Payload,
            DS_Ctrl_Tx_Retries_exe,
            DS_Ctrl_Rx_Frames_s,
            DS_Ctrl_Rx_Frames_total,
            DS_Ctrl_Rx_Payload,
            DS_Ctrl_Rx_Retries_caused,

            DS_Async_Tx_Packets_s,
            DS_Async_Tx_Packets_total,
            DS_Async_Tx_Payload,
            DS_Async_Rx_Packets_s,
            DS_Async_Rx_Packets_total,
            DS_Async_Rx_Payload,

            DS_Mhp_ConnectionsTx,
            DS_Mhp_ConnectionsRx,

            /// <summary>
            /// Sentinel equal to the number of rows (16), not a row itself. It bounds the init loop
            /// and is compared with the row count before device values are written.
            /// </summary>
            DS_Count
        }

        /// <summary>
        /// Each ordinal is the row index in the system (bus) statistic list. InitBusStatisticList
        /// and UpdateBusStatisticList both rely on this order.
        /// </summary>
        private enum BusStatisticItems
        {
            BS_Ctrl_Frames_s,
            BS_Ctrl_Payload,
            BS_Ctrl_Err_Msgs,
            BS_Ctrl_Retries,

            BS_Async_Packets_s,
            BS_Async_Packets_Payload,

            BS_Mhp_Connections,
            
            
            /// <summary>
            /// Sentinel equal to the number of bus rows (7).
            /// </summary>
            BS_Count,
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Provides a link to the main application's settings.
        /// </summary>
        private MSVSettings MSVSettings
        {
            get
            {
                // Read through the controller on every access, so values always come from the
                // controller's current settings object.
                return mController.MSVSettings;
            }
        }

        /// <summary>
        /// Provides a link to the controllers ring instance. 
        /// </summary>
        private Model.Ring Ring
        {
            get
            {
                // Controller's ring model; MouseMove and MouseDown check it and its NodesInfo for
                // null before indexing.
                return mController.Ring;
            }
        }

        /// <summary>
        /// Provides a link to the FCatDatabase instance.
        /// </summary>
        private Vector.MOST.IFCatManager FCatDatabase
        {
            get
            {
                // May be null; the tooltip code then falls back to hexadecimal FBlock IDs.
                return mController.FCatDatabase;
            }
        }
        #endregion

        #region INTERNALPROPERTIES

        /// <summary>
        /// Retrieves the node context menu object.
        /// </summary>
        internal System.Windows.Forms.ContextMenuStrip NodeContextMenuStrip
        {
            get
            {
                // Exposes the designer-created node menu, which is also handed to RingPanel in the
                // constructor.
                return mNodeContextMenuStrip;
            }
        }
        #endregion

        #region CTORS
        /// <summary>
        /// Designer-only constructor. It runs no initialization, and mController stays null, so the
        /// settings, Ring and FCat properties would throw if used.
        /// </summary>
        internal MainWindow()
        {
            // Necessary for visual designer to work (Compose tab)
        }
        #endregion

        #region CTORC
        //-CTORS-
        internal MainWindow(SystemViewer controller)
        {
            // Assigned first because every property and event hookup below reads through the
            // controller.
            mController = controller;

            // Must precede RingPanel creation, which needs mNodeContextMenuStrip, mSplitContainer
            // and mRingContextMenuStrip to exist.
            InitializeComponent();

            // load mainwindow texts
            this.Text = JaldaNex.MOST.SystemViewer.Properties.Resources.WindowTitle;
            // The tooltip of the save button comes from the resource strings, not from the
            // designer.
            mSaveInfoButton.ToolTipText = JaldaNex.MOST.SystemViewer.Properties.Resources.SaveInfo;

            // The ring panel receives the controller, this window and the node context menu. It is
            // then placed into Panel1, which the designer leaves empty.
            mRingPanel = new RingPanel(mController,
                                       this,
                                       mNodeContextMenuStrip);
            mRingPanel.Parent = mSplitContainer.Panel1;
            mRingPanel.Dock = DockStyle.Fill;
            mRingPanel.AutoScroll = true;
            // Right-click on the empty ring area opens the zoom menu; its Opening handler re-syncs
            // the check marks from the settings.
            mRingPanel.ContextMenuStrip = mRingContextMenuStrip;

            // Register to controller events
            InitEvents();
            // Subscribes this window to the controller's update, status, scan and statistic
            // events; ReleaseModelEvents in Dispose undoes it.
            InitModelEvents();

            // Only the five values offered in the zoom menu are accepted; any other stored zoom,
            // e.g. 1.25 or 0, is replaced by 1.0.
            float zoom = MSVSettings.Zoom;
            if ((zoom != 0.5f) &&
               (zoom != 0.75f) &&
               (zoom != 1.0f) &&
               (zoom != 1.5f) &&
               (zoom != 2.0f))
            {
                zoom = 1.0f;
            }
            // Writes the normalized value back, so the settings always hold one of the menu
            // values.
            MSVSettings.Zoom = zoom;
            // Syncs the menu check marks before the panel is scaled.
            AdjustZoomShortcutMenuStates(MSVSettings.Zoom, MSVSettings.Fit);
            // Fit takes precedence over the stored zoom factor; the zoom value is then ignored for
            // layout.
            if (MSVSettings.Fit)
            {
                mRingPanel.ApplyFit();
            }
            else
            {
                mRingPanel.ApplyZoomFactor(MSVSettings.Zoom);
            }

            // Creates the fixed rows with "0" values. The update methods index these rows by enum
            // ordinal and fail if the rows are missing.
            InitBusStatisticList();
            InitDeviceStatisticList();

            // Applies the current settings once, because the Changed event only reports later
            // changes; the null argument is never read by the handler.
            Settings_Changed(this, null);

            // Enables double buffering and user painting to reduce flicker on redraws.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer,
                          true);
        }
        #endregion

        /// <summary>
        /// Triggers a reinitialization of the measurement reltated display objects on the GUIs main window, e.g. ring view.
        /// </summary>
        private void InitMeasurement()
        {
            // Called on measurement init. It resets the ring panel and empties the device
            // combobox; the next UpdateDeviceCombobox sees a count of 0 and rebuilds the list from
            // the controller if the controller has devices.
            mRingPanel.InitMeasurement();

            mComboBox_Statistic_Device.Items.Clear();
            mListView_Statistic_System.Refresh();
            mListView_Statitsic_Device.Refresh();
        }

        #region EVENTHANDLER
        private void InitEvents()
        {
            // Hooked in the constructor and removed in Dispose through ReleaseEvents.
            MSVSettings.Changed += new System.EventHandler(Settings_Changed);
        }

        private void ReleaseEvents()
        {
            // Removal with a freshly created delegate works because delegates compare equal when
            // target and method match.
            MSVSettings.Changed -= new System.EventHandler(Settings_Changed);
        }

        private void Settings_Changed(object sender,
                                      EventArgs e)
        {
            // Ring view and statistic pane visibility follow the settings on every change.
            mRingPanel.Visible = MSVSettings.ShowRingView;
            mSplitContainer.Panel2.Visible = MSVSettings.ShowStatisticView;

            // SplitterPos stores the width of the right panel, so the distance from the left is
            // derived from it. Example: width 800, SplitterPos 250 and splitter width 4 give 546.
            int newSplitterDist = mSplitContainer.Width - MSVSettings.SplitterPos - mSplitContainer.SplitterWidth;
            // Out-of-range results, e.g. right after start when the container is still narrower
            // than the stored width, leave the current splitter distance untouched.
            if ((newSplitterDist > 0) &&
               (newSplitterDist < mSplitContainer.Width))
            {
                mSplitContainer.SplitterDistance = newSplitterDist;
            }

            // Check marks are mirrored from the settings so menu state and settings stay in step
            // after changes made elsewhere.
            mOptionsMenuItemAutoScan.Checked = MSVSettings.AutomaticAddrScan;

            // Setting Checked raises CheckedChanged, which writes the same value back to
            // AutoSaveRingInfo.
            mSaveInfoWhenClosingConfigurationToolStripMenuItem.Checked = MSVSettings.AutoSaveRingInfo;

            // Enables or disables both the toolbar scan button and the node menu scan item.
            EnableScanRingOrNode(MSVSettings.CanPerformScan);

            // Lets the ring panel re-evaluate its own context menu enable states after a settings
            // change.
            mRingPanel.UpdateContextMenuEnableStates();
        }

        /// <summary>
        /// Triggered if any mouse moves over a device in the ring view or within it's surrounding child controls (e.g. an icon). Provides an FBlock and MAC address tooltip.
        /// </summary>
        private void MainWindow_MouseMove(object sender,
                                          System.Windows.Forms.MouseEventArgs e)
        {
            // Builds a tooltip of FBlocks and MAC address for the node under the mouse. It is
            // hooked on each device box and its direct children by InitBoxEventHandlers.
            DeviceBox db = null;
            Control cSender = null;
            // Exact type comparison: only a sender whose runtime type is DeviceBox takes this
            // branch.
            if (sender.GetType() == typeof(DeviceBox))
            {
                db = (DeviceBox)sender;
                cSender = (Control)sender;
            }
            else if (sender.GetType() == typeof(Control) &&
                    ((Control)sender).Parent != null &&
                    ((Control)sender).Parent.GetType() == typeof(DeviceBox))
            {
                // A child hit resolves to its parent box, so icons inside a box show the same
                // tooltip as the box.
                db = (DeviceBox)((Control)sender).Parent;
                cSender = (Control)sender;
            }

            // Mouse over a device?
            if (db != null)
            {
                // The box position in the ring panel is used directly as the index into
                // Ring.NodesInfo, so both lists must stay in the same order.
                int index = mRingPanel.IndexOfBox(db);

                // Guards against a missing ring model or a box that has no node entry yet.
                if ((Ring != null) &&
                   (Ring.NodesInfo != null) &&
                   (Ring.NodesInfo.Count > index))
                {
                    Model.Node node = Ring.NodesInfo[index];

                    string tip = "";
                    string fBlockName = "";

                    // retrieve FBlock(s)
                    foreach (Model.FBlock fBlock in node.FBlocks)
                    {
                        if (FCatDatabase != null)
                        {
                            // Looks up the FBlock by ID in the FCat database; a name is used only
                            // when the lookup and the attribute read both succeed.
                            Vector.MOST.IFCatNode fBlockNode = FCatDatabase.GetFBlockNode((uint)fBlock.FBlockID);
                            if ((fBlockNode != null) &&
                               (fBlockNode.GetAttrString(Vector.MOST.FCatAttr.FCAT_ATTR_NAME,
                                                         ref fBlockName) == Vector.MOST.FCatResult.FCAT_RESULT_OK))
                            {
                                // Named entry with the instance as two hex digits, e.g. a name
                                // with instance 1 becomes "Name.01".
                                tip += fBlockName + "." + fBlock.InstanceID.ToString("X2") + "\n";
                            }
                            else
                            {
                                // Unresolved FBlock shown numerically, e.g. FBlockID 0x22 with
                                // instance 1 becomes "0x22.01".
                                tip += "0x" + fBlock.FBlockID.ToString("X2") + "." + fBlock.InstanceID.ToString("X2") + "\n";
                            }
                        }
                        else
                        {
                            // Same numeric form when no FCat database is loaded.
                            tip += "0x" + fBlock.FBlockID.ToString("X2") + "." + fBlock.InstanceID.ToString("X2") + "\n";
                        }
                    }

                    // retrieve MAC
                    long macAdress = node.NodeMacAdr;
                        string strMacAdr;
                        // Formats the low 48 bits of the long as six colon-separated bytes, high
                        // byte first. Example: 0x00123456789A becomes "00:12:34:56:78:9A"; bits
                        // above 47 are dropped by the byte casts.
                        strMacAdr = string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
                                                  (byte)(macAdress >> 40),
                                                  (byte)(macAdress >> 32),
                                                  (byte)(macAdress >> 24),
                                                  (byte)(macAdress >> 16),
                                                  (byte)(macAdress >> 8),
                                                  (byte)macAdress);
                        // The MAC line is appended for every node, after all FBlock lines.
                        tip += "MAC: " + strMacAdr + "\n";

                    // The trailing newline is cut so the tooltip has no empty last line, and the
                    // resource header is put on top.
                    if (tip != "")
                    {
                        // cut last line
                        tip = tip.Substring(0,
                                            tip.Length - 1);
                        // add header with "FBlocks:"
                        tip = JaldaNex.MOST.SystemViewer.Properties.Resources.FBlocks + "\n" + tip;

                        // Holds the text currently shown for the tracked control, used to avoid
                        // resetting an identical tooltip on every mouse move.
                        string srRet = "";
                        // A control is already tracked, so only its text is refreshed, and only
                        // when it has a non-empty tip that differs from the new one.
                        if (mTooltipControl != null)
                        {
                            // GetToolTip returns an empty string when no tooltip is set for the
                            // control.
                            srRet = mToolTip.GetToolTip(mTooltipControl);
                            if ((srRet != "") &&
                               (srRet != tip))
                            {
                                mToolTip.SetToolTip(mTooltipControl,
                                                    tip);
                            }
                        }
                        else
                        {
                            // set handle on a new control so that newly fetched content can be drawn
                            mTooltipControl = cSender;
                            // Keeps the tooltip visible for 30 seconds (the delay is in
                            // milliseconds) before it pops down.
                            mToolTip.AutoPopDelay = 30000;
                            mToolTip.SetToolTip(mTooltipControl,
                                                tip);
                        }                        
                    }
                }
            }

            }

        /// <summary>
        /// Triggered if a mouse is removed from a control while the mouse is hovering it. Used to hide the tool tip.
        /// </summary>
        private void MainWindow_MouseLeave(object sender,
                                           System.EventArgs e)
        {
            // Uses the same sender test as MouseMove, so only boxes and their direct children
            // clear the tracked tooltip control.
            Control cSender = null;
            if (sender.GetType() == typeof(DeviceBox))
            {
                cSender = (Control)sender;
            }
            else if (sender.GetType() == typeof(Control) &&
                    ((Control)sender).Parent != null &&
                    ((Control)sender).Parent.GetType() == typeof(DeviceBox))
            {
                cSender = (Control)sender;
            }

            // Mouse over a device?
            if (cSender != null)
            {
                // Hides the tooltip only when leaving the control that carries it.
                if (mTooltipControl == cSender)
                {
                    mToolTip.Hide(mTooltipControl);
                }
                // Cleared in either case, so the next MouseMove over a box takes the else branch
                // and attaches the tooltip to the new control.
                mTooltipControl = null;
            }
        }

        /// <summary>
        /// Triggered if any mouse button is being released after the user pressed it on a device in the ring view or within it's surrounding child controls (e.g. an icon).
        /// </summary>
        private void MainWindow_MouseUp(object sender,
                                        System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Triggered if any mouse button is being pressed over a device in the ring view or within it's surrounding child controls (e.g. an icon). Handles selection of a statistics device within the combo box.
        /// </summary>
        private void MainWindow_MouseDown(object sender,
                                          System.Windows.Forms.MouseEventArgs e)
        {
            // Selects the clicked node in the device statistic combobox and gives the box keyboard
            // focus.
            DeviceBox db = null;

            if (sender.GetType() == typeof(DeviceBox))
            {
                db = (DeviceBox)sender;
            }
            else if (sender.GetType() == typeof(Control) &&
                    ((Control)sender).Parent != null &&
                    ((Control)sender).Parent.GetType() == typeof(DeviceBox))
            {
                db = (DeviceBox)((Control)sender).Parent;
            }

            if (db != null)
            {
                // Same index mapping as in MouseMove: box position equals node position in
                // NodesInfo.
                int index = mRingPanel.IndexOfBox(db);

                if ((Ring != null) &&
                   (Ring.NodesInfo != null) &&
                   (Ring.NodesInfo.Count > index))
                {
                    // Node address 0 is skipped; such a node gets no combobox entry and the
                    // selection is left unchanged.
                    uint addr = Ring.NodesInfo[index].NodeAdr;
                    if (addr != 0)
                    {
                        // Entries use the same "0x" plus uppercase hex form as
                        // UpdateDeviceCombobox, e.g. address 0x101 becomes "0x101". FindString
                        // matches by prefix, ignoring case.
                        int itemIdx = mComboBox_Statistic_Device.FindString("0x" + addr.ToString("X"));
                        if (itemIdx < 0)
                        {
                            // Adds the address when it is missing; Items.Add returns the position
                            // the item took in the sorted list.
                            itemIdx = mComboBox_Statistic_Device.Items.Add("0x" + addr.ToString("X"));
                            // Setting SelectedIndex raises SelectedIndexChanged, which rebuilds
                            // the list if its size differs from the controller's count, then loads
                            // that device's statistics.
                            mComboBox_Statistic_Device.SelectedIndex = itemIdx;
                        }
                        else
                        {
                            mComboBox_Statistic_Device.SelectedIndex = itemIdx;
                        }
                    }
                }

                // Focus is set only if the box can take it, e.g. when it is visible and enabled.
                if (db.CanFocus)
                {
                    db.Focus();
                }
            }
        }

        /// <summary>
        /// Shows a specific messages in the statusbar.
        /// </summary>
        /// <param name="textInfo">The message to be displayed.</param>
        private void DisplayStatusInfoHint(string textInfo)
        {
            // Called from Controller_StatusInfoHintChanged with the text the controller sent.
            this.mStatusBar_Pane_Hint.Text = textInfo;
        }

        /// <summary>
        /// Switches the statusbar between indicating a running and stopped measurement.
        /// </summary>
        /// <param name="channel">The measurement channel.</param>
        private void DisplayStatusInfoChannel(uint channel)
        {
            // Channel 0 means no active MOST channel and shows the red, bold "not active" form;
            // any other value shows that channel number in regular style.
            if (channel > 0)
            {
                // Example: channel 1 shows the Service resource text followed by "MOST 1".
                this.mStatusBar_Pane_Channel.Text = JaldaNex.MOST.SystemViewer.Properties.Resources.Service + "MOST " + channel.ToString();
                this.mStatusBar_Pane_Channel.ForeColor = SystemColors.WindowText;
                // Restores the shared regular font after a bold one may have been set.
                this.mStatusBar_Pane_Channel.Font = mDefaultStatusBarFont;
            }
            else
            {
                this.mStatusBar_Pane_Channel.Text = JaldaNex.MOST.SystemViewer.Properties.Resources.Service + JaldaNex.MOST.SystemViewer.Properties.Resources.NotActive;
                this.mStatusBar_Pane_Channel.ForeColor = Color.Red;
                // Builds a bold font with the same family, size, unit and charset as the regular
                // one; a new Font is created on each call.
                this.mStatusBar_Pane_Channel.Font = new Font(mDefaultStatusBarFont.FontFamily,
                                                             mDefaultStatusBarFont.Size,
                                                             FontStyle.Bold,
                                                             mDefaultStatusBarFont.Unit,
                                                             mDefaultStatusBarFont.GdiCharSet,
                                                             mDefaultStatusBarFont.GdiVerticalFont);
            }
        }

        /// <summary>
        /// Switches the statusbar between indicating running and stopped MOST spy functionality.
        /// </summary>
        /// <param name="bSpyActive">Indicates whether MOST spy functionality is running.</param>
        private void DisplayStatusInfoSpy(bool bSpyActive)
        {
            // Same pattern as the channel pane: the active state uses the regular style, and the
            // inactive state uses a red, bold font.
            if (bSpyActive)
            {
                this.mStatusBar_Pane_SpyActive.Text = JaldaNex.MOST.SystemViewer.Properties.Resources.SpyActive;
                this.mStatusBar_Pane_SpyActive.ForeColor = SystemColors.WindowText;
                this.mStatusBar_Pane_SpyActive.Font = mDefaultStatusBarFont;
            }
            else
            {
                this.mStatusBar_Pane_SpyActive.Text = JaldaNex.MOST.SystemViewer.Properties.Resources.SpyInActive;
                this.mStatusBar_Pane_SpyActive.ForeColor = Color.Red;
                // Bold copy of the default status bar font for the inactive state.
                this.mStatusBar_Pane_SpyActive.Font = new Font(mDefaultStatusBarFont.FontFamily,
                                                               mDefaultStatusBarFont.Size,
                                                               FontStyle.Bold,
                                                               mDefaultStatusBarFont.Unit,
                                                               mDefaultStatusBarFont.GdiCharSet,
                                                               mDefaultStatusBarFont.GdiVerticalFont);
            }
        }
        #endregion

        #region INTERNALS
        /// <summary>
        /// Toggles the toolbar scan button and the node context menu scan item together; called
        /// from Settings_Changed with CanPerformScan.
        /// </summary>
        internal void EnableScanRingOrNode(bool enable)
        {
            mScanToolStripButton.Enabled = enable;
            mScanToolStripMenuItem.Enabled = enable;            
        }
        #endregion

        #region DONOTREGISTERTOCONTROLLEREVENTS
        /// <summary>
        /// Turns the toolbar button text into the scan state: if it reads Scan, a start is
        /// requested, otherwise a stop.
        /// </summary>
        private void ScanToolStripButton_Click(object sender,
                                               EventArgs e)
        {
            bool startScan = (mScanToolStripButton.Text == JaldaNex.MOST.SystemViewer.Properties.Resources.Scan);
            // The controller reports whether a scan is running after the request, and the label
            // follows that result rather than the request.
            bool scanStarted = mController.ScanRing(startScan);

            // Running scan shows StopScan; otherwise, e.g. when a start was refused, the label
            // returns to Scan. Controller_ScanFinished also resets it when a scan ends.
            if (scanStarted)
            {
                mScanToolStripButton.Text = JaldaNex.MOST.SystemViewer.Properties.Resources.StopScan;
            }
            else
            {
                mScanToolStripButton.Text = JaldaNex.MOST.SystemViewer.Properties.Resources.Scan;
            }
        }

        /// <summary>
        /// The item has no CheckOnClick, so the handler flips the check mark itself after telling
        /// the controller the new mode.
        /// </summary>
        private void OptionsMenuItemAutoScan_Click(object sender,
                                                   EventArgs e)
        {
            bool _bAutoAddrScan;

            _bAutoAddrScan = this.mOptionsMenuItemAutoScan.Checked;
            // Passes the inverted current state, e.g. unchecked means auto scan is turned on.
            mController.ChangeAutoAddrScanMode(!_bAutoAddrScan);
            this.mOptionsMenuItemAutoScan.Checked = !_bAutoAddrScan;
        }

        /// <summary>
        /// Delegates removal of nodes with open bypass to the controller; the ring view follows
        /// through the controller's update events.
        /// </summary>
        private void RemoveNodesToolStripButton_Click(object sender,
                                                      EventArgs e)
        {
            mController.RemoveNodesWithOpenBypass();
        }

        /// <summary>
        /// Saves ring info through the controller; the export item below uses SaveAsRingInfo
        /// instead.
        /// </summary>
        private void SaveInfoButton_Click(object sender,
                                          EventArgs e)
        {
            mController.SaveRingInfo();
        }

        private void ExportToolStripMenuItem_Click(object sender,
                                                   EventArgs e)
        {
            // Export and import are forwarded to the controller without further handling here.
            mController.SaveAsRingInfo();
        }

        /// <summary>
        /// Loading ring info is left to the controller; any resulting view changes arrive as
        /// controller events.
        /// </summary>
        private void ImportToolStripMenuItem_Click(object sender,
                                                   EventArgs e)
        {
            mController.LoadRingInfo();
        }

        private void SaveInfoWhenClosingConfigurationToolStripMenuItem_Click(object sender,
                                                                             EventArgs e)
        {
            // Manual toggle, since this item has no CheckOnClick; the CheckedChanged handler then
            // stores the new value.
            bool bAutoSaveInfo;
            bAutoSaveInfo = this.mSaveInfoWhenClosingConfigurationToolStripMenuItem.Checked;
            this.mSaveInfoWhenClosingConfigurationToolStripMenuItem.Checked = !bAutoSaveInfo;
        }

        private void SaveInfoWhenClosingConfigurationToolStripMenuItem_CheckedChanged(object sender,
                                                                                      EventArgs e)
        {
            // The check mark is the single path into AutoSaveRingInfo from this window, covering
            // both user clicks and Settings_Changed.
            MSVSettings.AutoSaveRingInfo = this.mSaveInfoWhenClosingConfigurationToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Fit is selected; the zoom argument 0 is ignored because fit is true.
        /// </summary>
        private void FitToolStripMenuItem_Click(object sender,
                                                EventArgs e)
        {
            // The item has CheckOnClick, which toggles the check before Click runs; this call
            // re-sets every check mark, so clicking an already checked Fit leaves it checked.
            AdjustZoomShortcutMenuStates(0.0f, true);
            mRingPanel.ApplyFit();
        }

        /// <summary>
        /// Puts exactly one check mark on the zoom menu: Fit when fit is true, otherwise the item
        /// whose value equals zoom.
        /// </summary>
        private void AdjustZoomShortcutMenuStates(float zoom,
                                                  bool fit)
        {
            // All items are cleared first, so a zoom that matches no menu value leaves every item
            // unchecked.
            mFitToolStripMenuItem.Checked = false;
            mZoom50ToolStripMenuItem.Checked = false;
            mZoom75ToolStripMenuItem.Checked = false; 
            mZoom100ToolStripMenuItem.Checked = false;
            mZoom150ToolStripMenuItem.Checked = false;
            mZoom200ToolStripMenuItem.Checked = false;
            
            if (fit)
            {
                mFitToolStripMenuItem.Checked = true;
            }
            else
            {
                // Exact float comparison works here because 0.5, 0.75, 1.0, 1.5 and 2.0 are
                // exactly representable in binary.
                if (zoom == 0.5f)
                {
                    mZoom50ToolStripMenuItem.Checked = true;
                }
                else if (zoom == 0.75f)
                {
                    mZoom75ToolStripMenuItem.Checked = true;
                }
                else if (zoom == 1.0f)
                {
                    mZoom100ToolStripMenuItem.Checked = true;
                }
                else if (zoom == 1.5f)
                {
                    mZoom150ToolStripMenuItem.Checked = true;
                }
                else if (zoom == 2.0f)
                {
                    mZoom200ToolStripMenuItem.Checked = true;
                }
            }
        }

        private void Zoom50ToolStripMenuItem_Click(object sender,
                                                   EventArgs e)
        {
            // Each zoom handler first fixes the check marks, undoing the CheckOnClick toggle, then
            // scales the ring panel to the chosen factor.
            AdjustZoomShortcutMenuStates(0.5f, false);
            mRingPanel.ApplyZoomFactor(0.5f);
        }

        private void Zoom75ToolStripMenuItem_Click(object sender,
                                                   EventArgs e)
        {
            AdjustZoomShortcutMenuStates(0.75f, false);
            mRingPanel.ApplyZoomFactor(0.75f);
        }

        private void Zoom100ToolStripMenuItem_Click(object sender,
                                                    EventArgs e)
        {
            AdjustZoomShortcutMenuStates(1.0f, false);
            mRingPanel.ApplyZoomFactor(1.0f);
        }

        private void Zoom150ToolStripMenuItem_Click(object sender,
                                                    EventArgs e)
        {
            AdjustZoomShortcutMenuStates(1.5f, false);
            mRingPanel.ApplyZoomFactor(1.5f);
        }

        private void Zoom200ToolStripMenuItem_Click(object sender,
                                                    EventArgs e)
        {
            AdjustZoomShortcutMenuStates(2.0f, false);
            mRingPanel.ApplyZoomFactor(2.0f);
        }

        private void RingContextMenuStrip_Opening(object sender, 
                                                  System.ComponentModel.CancelEventArgs e)
        {
            // Re-syncs the check marks from the stored settings each time the ring context menu
            // opens.
            AdjustZoomShortcutMenuStates(MSVSettings.Zoom, MSVSettings.Fit);
        }

        private void ResetSystemStatisticToolStripMenuItem_Click(object sender,
                                                                 EventArgs e)
        {
            // Resets the bus statistics in the controller; the list refreshes when
            // BusStatisticChanged arrives.
            mController.ResetBusStatistic();
        }

        private void ResetDeviceStatisticToolStripMenuItem_Click(object sender, 
                                                                 EventArgs e)
        {
            // Without a selected device nothing is reset.
            if (mComboBox_Statistic_Device.SelectedIndex >= 0)
            {
                string addr = mComboBox_Statistic_Device.SelectedItem.ToString();
                // Base 16 conversion accepts the "0x" prefix, e.g. "0x1A" gives 26.
                UInt32 convertedAddr = Convert.ToUInt32(addr, 16);
                mController.ResetDeviceStatistic(convertedAddr);
            }
        }

        private void ResetAllDeviceStatisticsToolStripMenuItem_Click(object sender,
                                                                     EventArgs e)
        {
            // Resets the statistics of every device through the controller.
            mController.ResetDeviceStatistics();
        }

        private void MainWindow_HelpRequested(object sender,
                                              System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // F1 or another help request on the window is passed to the controller.
            mController.ShowHelp();
        }

        private void SplitContainer_Panel2_SizeChanged(object sender, 
                                                       EventArgs e)
        {
            // Stores the right panel width as the splitter position. Panel2 is the fixed panel, so
            // this width holds when the window resizes, and Settings_Changed turns it back into a
            // splitter distance.
            MSVSettings.SplitterPos = mSplitContainer.Panel2.Width;
        }
        #endregion

        #region INTERNALFUNKS
        private System.Drawing.Size GetNewImageSize(float currentImageWidth,
                                                    float currentImageHeight,
                                                    float newImageWidth,
                                                    float newImageHeight)
        {
            double ratio;
            // Scales both sides by the ratio of the larger new side to the larger current side,
            // keeping the aspect ratio. Example: current 200x100 and new 50x50 give a ratio of
            // 0.25, so the result is 50x25, truncated to whole pixels.
            ratio = Math.Max((double)newImageWidth, (double)newImageHeight) / Math.Max((double)currentImageWidth, (double)currentImageHeight);
            return new System.Drawing.Size((int)(currentImageWidth * ratio), (int)(currentImageHeight * ratio));
        }

        /// <summary>
        /// Initializes event handlers for a given Control.
        /// </summary>
        /// <param name="box">Must subclass from Control.</param>
        internal void InitBoxEventHandlers(Control box)
        {
            // Hooks the four mouse handlers on the box itself so hovering and clicking a box
            // drives the tooltip and the device selection.
            box.MouseDown +=
                new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseDown);
            box.MouseUp +=
                new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseUp);
            box.MouseMove +=
                new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseMove);
            box.MouseLeave +=
                new System.EventHandler(this.MainWindow_MouseLeave);

            // Search child objects
            for (int i = 0; i < box.Controls.Count; i++)
            {
                // Only direct children are hooked; controls nested deeper raise no events to this
                // window.
                box.Controls[i].MouseDown +=
                    new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseDown);
                box.Controls[i].MouseUp +=
                    new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseUp);
                box.Controls[i].MouseMove +=
                    new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseMove);
                box.Controls[i].MouseLeave +=
                    new System.EventHandler(this.MainWindow_MouseLeave);
            }

            // Hooked boxes get an arrow cursor and the window background color.
            box.Cursor = Cursors.Arrow;
            box.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Removes event handlers for a given Control.
        /// </summary>
        /// <param name="box">Must subclass from Control.</param>
        internal void ReleaseBoxEventHandlers(Control box)
        {
            // Mirrors InitBoxEventHandlers and removes the same handlers from the box and its
            // direct children.
            box.MouseDown -=
                new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseDown);
            box.MouseUp -=
                new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseUp);
            box.MouseMove -=
                new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseMove);
            box.MouseLeave -=
                new System.EventHandler(this.MainWindow_MouseLeave);

            // Search child objects
            for (int i = 0; i < box.Controls.Count; i++)
            {
                box.Controls[i].MouseDown -=
                    new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseDown);
                box.Controls[i].MouseUp -=
                    new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseUp);
                box.Controls[i].MouseMove -=
                    new System.Windows.Forms.MouseEventHandler(this.MainWindow_MouseMove);
                box.Controls[i].MouseLeave -=
                    new System.EventHandler(this.MainWindow_MouseLeave);
            }

            // Only the cursor is reset; the background color set at init is left as it is.
            box.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Initializes the bus statistic list
        /// </summary>
        private void InitBusStatisticList()
        {
            // Clears the list before adding rows, so calling it again does not duplicate rows.
            mListView_Statistic_System.Items.Clear();

            // Walks the enum ordinals in order, so the row at index i is the statistic with
            // ordinal i.
            for (int i = 0; i < (int)BusStatisticItems.BS_Count; ++i)
            {
                // Each row gets a label and one "0" subitem; subitem 1 is the value column written
                // by UpdateBusStatisticList.
                if (i == (int)BusStatisticItems.BS_Ctrl_Frames_s)
                {
                    ListViewItem item = mListView_Statistic_System.Items.Add("Ctrl: Frames/s");
                    item.SubItems.Add("0");
                }
                else if (i == (int)BusStatisticItems.BS_Ctrl_Payload)
                {
                    ListViewItem item = mListView_Statistic_System.Items.Add("Ctrl: Payload [bytes]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)BusStatisticItems.BS_Ctrl_Err_Msgs)
                {
                    ListViewItem item = mListView_Statistic_System.Items.Add("Ctrl: Error messages");
                    item.SubItems.Add("0");
                }
                else if (i == (int)BusStatisticItems.BS_Ctrl_Retries)
                {
                    ListViewItem item = mListView_Statistic_System.Items.Add("Ctrl: Retry candidates");
                    item.SubItems.Add("0");
                }
                else if (i == (int)BusStatisticItems.BS_Async_Packets_s)
                {
                    ListViewItem item = mListView_Statistic_System.Items.Add("Async: Packets/s");
                    item.SubItems.Add("0");
                }
                else if (i == (int)BusStatisticItems.BS_Async_Packets_Payload)
                {
                    ListViewItem item = mListView_Statistic_System.Items.Add("Async: Payload [bytes]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)BusStatisticItems.BS_Mhp_Connections)
                {
                    ListViewItem item = mListView_Statistic_System.Items.Add("MHP Connections");
                    item.SubItems.Add("0");
                }
            }
        }

        /// <summary>
        /// Writes each bus statistic from the controller into subitem 1 of the row whose index is
        /// its enum ordinal; it needs the seven rows created by InitBusStatisticList.
        /// </summary>
        internal void UpdateBusStatisticList()
        {
            // System: Ctrl - Frames/s
            mListView_Statistic_System.Items[(int)BusStatisticItems.BS_Ctrl_Frames_s].SubItems[1].Text = this.mController.BusStatistic.CtrlFrames.ToString();

            // System: Ctrl - Payload
            mListView_Statistic_System.Items[(int)BusStatisticItems.BS_Ctrl_Payload].SubItems[1].Text = this.mController.BusStatistic.CtrlPayload.ToString();

            // System: Ctrl - Error messages
            mListView_Statistic_System.Items[(int)BusStatisticItems.BS_Ctrl_Err_Msgs].SubItems[1].Text = this.mController.BusStatistic.CtrlErrorMessages.ToString();

            // System: Ctrl - Retries
            mListView_Statistic_System.Items[(int)BusStatisticItems.BS_Ctrl_Retries].SubItems[1].Text = this.mController.BusStatistic.CtrlRetries.ToString();

            // System: Async - Packets/s
            mListView_Statistic_System.Items[(int)BusStatisticItems.BS_Async_Packets_s].SubItems[1].Text = this.mController.BusStatistic.AsyncPackets.ToString();

            // System: Async - Payload
            mListView_Statistic_System.Items[(int)BusStatisticItems.BS_Async_Packets_Payload].SubItems[1].Text = this.mController.BusStatistic.AsyncPayload.ToString();

            // System: MHP Connections
            mListView_Statistic_System.Items[(int)BusStatisticItems.BS_Mhp_Connections].SubItems[1].Text = this.mController.BusStatistic.MhpConnections.ToString();

        }

        /// <summary>
        /// Initializes the device statistic list
        /// </summary>
        private void InitDeviceStatisticList()
        {
            // Clears the list before adding rows, so repeated calls keep exactly DS_Count rows.
            mListView_Statitsic_Device.Items.Clear();

            // Rows are added in enum order so row index equals ordinal; the count check in
            // SelectedIndexChanged relies on exactly these 16 rows.
            for (int i = 0; i < (int)DevStatisticItems.DS_Count; ++i)
            {
                if (i == (int)DevStatisticItems.DS_Ctrl_Tx_Frames_s)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Ctrl: Tx Frames/s");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Ctrl_Tx_Frames_total)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Ctrl: Tx Frames [total]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Ctrl_Tx_Payload)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Ctrl: Tx Payload [bytes]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Ctrl_Tx_Retries_exe)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Ctrl: Retry candidates (exe)");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Ctrl_Rx_Frames_s)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Ctrl: Rx Frames/s");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Ctrl_Rx_Frames_total)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Ctrl: Rx Frames [total]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Ctrl_Rx_Payload)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Ctrl: Rx Payload [bytes]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Ctrl_Rx_Retries_caused)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Ctrl: Retry candidates (caused)");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Async_Tx_Packets_s)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Async: Tx Packets/s");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Async_Tx_Packets_total)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Async: Tx Packets [total]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Async_Tx_Payload)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Async: Tx Payload [bytes]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Async_Rx_Packets_s)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Async: Rx Packets/s");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Async_Rx_Packets_total)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Async: Rx Packets [total]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Async_Rx_Payload)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("Async: Rx Payload [bytes]");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Mhp_ConnectionsTx)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("MHP Connections Tx");
                    item.SubItems.Add("0");
                }
                else if (i == (int)DevStatisticItems.DS_Mhp_ConnectionsRx)
                {
                    ListViewItem item = mListView_Statitsic_Device.Items.Add("MHP Connections Rx");
                    item.SubItems.Add("0");
                }
            }
        }
        //  InitDeviceStatisticList()


        /// <summary>
        /// Updates the device combobox
        /// </summary>
        private void UpdateDeviceCombobox()
        {
            // Only update if combobox is not dropped
            if (this.mComboBox_Statistic_Device.DroppedDown == false)
            {                
                // Only the number of entries is compared; the list is rebuilt just when it differs
                // from the controller's device statistic count.
                if (this.mComboBox_Statistic_Device.Items.Count == mController.DeviceStatisticCount)
                {
                    return;
                }

                // BeginUpdate suspends redraw while the items are replaced.
                this.mComboBox_Statistic_Device.BeginUpdate();
                // Set while items are cleared and re-added, so the SelectedIndexChanged events
                // this raises return at once instead of recursing.
                mUpdatingDeviceStatisticCombobox = true;

                // Remembers the selected address text so it can be selected again after the
                // rebuild.
                string selItem = string.Empty;
                if (mComboBox_Statistic_Device.SelectedIndex >= 0)
                {
                    selItem = mComboBox_Statistic_Device.SelectedItem.ToString();
                }

                // Each address becomes "0x" plus uppercase hex, e.g. 0x101 becomes "0x101", the
                // same form MouseDown searches for.
                System.Collections.Generic.List<long> nodeAddrList = mController.GetDeviceStatisticNodeAddressList();
                List<String> stringItems = new List<string>();
                foreach (long nodeAddr in nodeAddrList)
                {
                    stringItems.Add("0x" + nodeAddr.ToString("X"));
                }
                // Plain string sort, so "0x100" comes before "0x2"; the combobox is also Sorted.
                stringItems.Sort();

                // Replaces all entries, so addresses the controller no longer reports disappear
                // from the list.
                this.mComboBox_Statistic_Device.Items.Clear();
                this.mComboBox_Statistic_Device.Items.AddRange(stringItems.ToArray());

                // Restores the previous selection by prefix search; an address no longer present
                // yields -1 and clears the selection.
                this.mComboBox_Statistic_Device.SelectedIndex
                    = this.mComboBox_Statistic_Device.FindString(selItem);

                // Cleared before EndUpdate so later user selections are handled normally.
                mUpdatingDeviceStatisticCombobox = false;
                this.mComboBox_Statistic_Device.EndUpdate();

                // When nothing was selected before but the search selected an entry, the handler
                // is run by hand, because the event was suppressed during the rebuild.
                if ((selItem == string.Empty) &&
                    (mComboBox_Statistic_Device.SelectedIndex >= 0))
                {
                    // The nested UpdateDeviceCombobox call in that handler returns at the count
                    // check when the rebuilt list size equals DeviceStatisticCount.
                    ComboBox_Statistic_Device_SelectedIndexChanged(this, new EventArgs());
                }
            }
        }
        //   UpdateDeviceCombobox()

        private void ComboBox_Statistic_Device_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Ignores the events raised by UpdateDeviceCombobox while it replaces the items.
            if (mUpdatingDeviceStatisticCombobox)
                return;

            // Refreshes the address list before reading the selection.
            UpdateDeviceCombobox();

            // Returns while the device rows are not set up yet, e.g. during construction before
            // InitDeviceStatisticList.
            if (mListView_Statitsic_Device.Items.Count != (int)DevStatisticItems.DS_Count)
                return;

            // Selecting an entry makes it the controller's current device; no selection sets
            // device 0.
            if (this.mComboBox_Statistic_Device.SelectedIndex >= 0)
            {
                // Update device vector
                int addr = 0;
                try
                {
                    // Drops the "0x" prefix, because int.Parse with AllowHexSpecifier takes bare
                    // hex digits only; e.g. "0x1A" becomes "1A".
                    string sAddr = this.mComboBox_Statistic_Device.SelectedItem.ToString().Substring(2);
                    // Example: "1A" parses to 26, which becomes the current device.
                    addr = int.Parse(sAddr, System.Globalization.NumberStyles.AllowHexSpecifier);
                    mController.SetCurrentDeviceStatistic(addr);
                }
                catch (Exception)
                {
                    // Any failure while reading or parsing falls back to device 0.
                    mController.SetCurrentDeviceStatistic(0);
                }
            }
            else
            {
                mController.SetCurrentDeviceStatistic(0);
            }
            // Shows the values of whichever device is current after the switch.
            UpdateDeviceStatisticList();
        }

        private void ComboBox_Statistic_Device_DropDown(Object sender, EventArgs e)
        {
            // Rebuilds the list as it opens, while DroppedDown is still false; once it is open,
            // UpdateDeviceCombobox skips the rebuild.
            UpdateDeviceCombobox();
        }

        private void UpdateDeviceStatisticList()
        {

            // Each value goes into subitem 1 of the row at its enum ordinal; all 16 rows must
            // exist, as created by InitDeviceStatisticList.
            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Ctrl_Tx_Frames_s].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.CtrlTxFrames.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Ctrl_Tx_Frames_total].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.CtrlTxFramesTotal.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Ctrl_Tx_Payload].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.CtrlTxPayload.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Ctrl_Tx_Retries_exe].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.CtrlRetriesExecuted.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Ctrl_Rx_Frames_s].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.CtrlRxFrames.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Ctrl_Rx_Frames_total].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.CtrlRxFramesTotal.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Ctrl_Rx_Payload].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.CtrlRxPayload.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Ctrl_Rx_Retries_caused].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.CtrlRetriesCaused.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Async_Tx_Packets_s].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.AsyncTxPackets.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Async_Tx_Packets_total].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.AsyncTxPacketsTotal.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Async_Tx_Payload].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.AsyncTxPayload.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Async_Rx_Packets_s].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.AsyncRxPackets.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Async_Rx_Packets_total].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.AsyncRxPacketsTotal.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Async_Rx_Payload].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.AsyncRxPayload.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Mhp_ConnectionsTx].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.MHPConnectionsTx.ToString();

            mListView_Statitsic_Device.Items[(int)DevStatisticItems.DS_Mhp_ConnectionsRx].SubItems[1].Text
                = this.mController.CurrentDeviceStatistic.MHPConnectionsRx.ToString();
        }
        //  UpdateDeviceStatisticList

        #endregion

        #region CONTROLLEREVENTS
        private void InitModelEvents()
        {
            // Every handler added here is removed by ReleaseModelEvents; both lists must be kept
            // in step when events are added.
            mController.UpdateRequired += Controller_UpdateRequired;
            mController.StatusInfoSpyActiveChanged += Controller_StatusInfoSpyActiveChanged;
            mController.RefreshRequired += Controller_RefreshRequired;
            mController.ChangeNodeBackground += Controller_ChangeNodeBackground;
            mController.StatusInfoHintChanged += Controller_StatusInfoHintChanged;
            mController.StatusInfoChannelChanged += Controller_StatusInfoChannelChanged;
            mController.ScanFinished += Controller_ScanFinished;
            mController.OnMeasurementInit += Controller_OnMeasurementInit;
            mController.BusStatisticChanged += Controller_BusStatisticChanged;
            mController.DeviceStatisticChanged += Controller_DeviceStatisticChanged;
            mController.DeviceStatisticListChanged += Controller_DeviceStatisticListChanged;
        }

        private void ReleaseModelEvents()
        {
            // Called from Dispose so the controller does not keep calling into a disposed window.
            mController.UpdateRequired -= Controller_UpdateRequired;
            mController.StatusInfoSpyActiveChanged -= Controller_StatusInfoSpyActiveChanged;
            mController.RefreshRequired -= Controller_RefreshRequired;
            mController.ChangeNodeBackground -= Controller_ChangeNodeBackground;
            mController.StatusInfoHintChanged -= Controller_StatusInfoHintChanged;
            mController.StatusInfoChannelChanged -= Controller_StatusInfoChannelChanged;
            mController.ScanFinished -= Controller_ScanFinished;
            mController.OnMeasurementInit -= Controller_OnMeasurementInit;
            mController.BusStatisticChanged -= Controller_BusStatisticChanged;
            mController.DeviceStatisticChanged -= Controller_DeviceStatisticChanged;
            mController.DeviceStatisticListChanged -= Controller_DeviceStatisticListChanged;
        }

        private void Controller_UpdateRequired(object sender,
                                               SystemViewer.UpdateEventArgs e)
        {
            // Routes a ring view update to the ring panel by UpdateMatter; unknown matters are
            // ignored.
            switch (e.UpdateMatter)
            {
                case UpdateMatter.UM_GUIBypassAll:
                    // Refreshes the bypass state of all nodes in the ring view.
                    mRingPanel.UpdateGUIBypass();
                    break;
                case UpdateMatter.UM_GUINodes:
                    // UpdateInfo is unboxed to int and must hold a boxed int, otherwise the cast
                    // throws InvalidCastException.
                    mRingPanel.UpdateGUINodes((int)e.UpdateInfo);
                    break;
                case UpdateMatter.UM_GUIBypassVN:
                    // UpdateInfo of another type yields null and the update is skipped.
                    SystemViewer.UpdateBypassVNArgs vn1 = e.UpdateInfo as SystemViewer.UpdateBypassVNArgs;
                    if (vn1 != null)
                    {
                        mRingPanel.UpdateGUIBypass(vn1.NodeIndex,
                                                   vn1.NodePosition,
                                                   vn1.BypassMode);
                    }
                    break;
                case UpdateMatter.UM_GUIVN:
                    {
                        // Adds or removes a spy icon at the given position; a payload of any other
                        // type is skipped.
                        SystemViewer.UpdateSpyVNArgs vn2 = e.UpdateInfo as SystemViewer.UpdateSpyVNArgs;
                        if(vn2 != null)
                        {
                            if(vn2.Add)
                            {
                                mRingPanel.AddSpyIcon(vn2.Position);
                            }
                            else
                            {
                                mRingPanel.RemoveSpyIcon(vn2.Position);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private void Controller_RefreshRequired(object sender,
                                                 EventArgs e)
        {
            // Redraws this window and the ring panel at once instead of waiting for the next
            // paint.
            this.Refresh();
            this.mRingPanel.Refresh();
        }

        private void Controller_ChangeNodeBackground(object sender, 
                                                      object e)
        {
            // Forwards the node background change; arguments of any other type are ignored.
            SystemViewer.NodeBackgroundArgs args = e as SystemViewer.NodeBackgroundArgs;
            if(args != null)
            {
                mRingPanel.ChangeNodeBackground(args.Index,
                                                args.Position,
                                                args.Address,
                                                args.GroupAdr,
                                                args.ImageBackground,
                                                args.NodeInfo);
            }

        }

        private void Controller_StatusInfoHintChanged(object sender, 
                                                       object e)
        {
            // The payload must be a string or null; any other type throws InvalidCastException.
            string textInfo = (string)e;
            DisplayStatusInfoHint(textInfo);
        }

        private void Controller_StatusInfoChannelChanged(object sender,
                                                          object e)
        {
            // The payload must be a boxed uint; 0 switches the pane to its red, inactive form.
            uint channel = (uint)e;
            DisplayStatusInfoChannel(channel);
        }

        private void Controller_StatusInfoSpyActiveChanged(object sender, 
                                                            Boolean value)
        {
            // Passes the spy state straight to the status bar pane.
            DisplayStatusInfoSpy(value);
        }

        private void Controller_ScanFinished(object sender,
                                             object e)
        {
            // Restores the Scan label when the controller reports the scan has ended, so the next
            // click starts a new scan.
            mScanToolStripButton.Text = JaldaNex.MOST.SystemViewer.Properties.Resources.Scan;
        }

        private void Controller_OnMeasurementInit(object sender,
                                                  object e)
        {
            // Reinitializes the ring panel and clears the device combobox for a new measurement.
            InitMeasurement();
        }

        private void Controller_BusStatisticChanged(object sender,
                                                    object e)
        {
            // Rewrites all bus statistic rows from the controller.
            UpdateBusStatisticList();
        }

        private void Controller_DeviceStatisticChanged(object sender,
                                                       object e)
        {
            // Rewrites all device rows from the controller's current device statistic.
            UpdateDeviceStatisticList();
        }

        private void Controller_DeviceStatisticListChanged(object sender,
                                                          object e)
        {
            // The device set changed: the address list is rebuilt first, then the rows of the
            // current device are rewritten.
            UpdateDeviceCombobox();
            UpdateDeviceStatisticList();
        }

        #endregion

        /// <summary>
        /// Releases all registered events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on an explicit Dispose, not from the finalizer path.
            if(disposing)
            {
                // Unhooks settings and controller events first, since both outlive this window and
                // would otherwise keep it referenced through their delegates.
                ReleaseEvents();
                ReleaseModelEvents();

                // The designer creates the context menus with this container, so disposing it
                // disposes those menus too.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region DESIGNER
        /// <summary>
        /// Container owning the designer-created context menus; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip mStatusBar;
        private System.Windows.Forms.ToolStrip mSystemViewerToolStrip;
        private System.Windows.Forms.ToolStripStatusLabel mStatusBar_Pane_Hint;
        private System.Windows.Forms.ToolStripLabel mStopScanToolStripLabel;
        private System.Windows.Forms.ContextMenuStrip mNodeContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mFBlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mRegEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton mScanToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem mNameToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip mRingContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mFitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mZoom50ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mZoom75ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mZoom100ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mZoom150ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mZoom200ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mOpenStressWindowToolStripMenuItem;
        /// <summary>
        /// Left panel hosts the RingPanel added in the constructor; the right panel, fixed in
        /// width, holds the two statistic group boxes.
        /// </summary>
        private System.Windows.Forms.SplitContainer mSplitContainer;
        private System.Windows.Forms.GroupBox mGroupBox_Statistic_Device;
        private System.Windows.Forms.Label mDevAddressLabel;
        /// <summary>
        /// Drop-down list of device addresses, sorted, with DropDown and SelectedIndexChanged wired
        /// to the device statistic handlers.
        /// </summary>
        private System.Windows.Forms.ComboBox mComboBox_Statistic_Device;
        private System.Windows.Forms.GroupBox mGroupBox_Statistik_System;
        private StatisticListView mListView_Statistic_System;
        private StatisticListView mListView_Statitsic_Device;
        private System.Windows.Forms.ColumnHeader System_COL_Name;
        private System.Windows.Forms.ColumnHeader System_COL_Value;
        private System.Windows.Forms.ColumnHeader Device_COL_Name;
        private System.Windows.Forms.ColumnHeader Device_COL_Value;
        private System.Windows.Forms.ContextMenuStrip mSystemStatisticContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mResetSystemStatisticToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip mDeviceStatisticContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mResetDeviceStatisticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mResetAllDeviceStatisticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel mStatusBar_Pane_Channel;
        private System.Windows.Forms.ToolStripStatusLabel mStatusBar_Pane_SpyActive;
        private System.Windows.Forms.ToolStripDropDownButton mDropDownButtonOptions;
        private System.Windows.Forms.ToolStripMenuItem mOptionsMenuItemAutoScan;
        private System.Windows.Forms.ToolStripButton mSaveInfoButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripInfo;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSaveInfoWhenClosingConfigurationToolStripMenuItem;

        /// <summary>
        /// Builds the designer layout: toolbar, status bar with hint, channel and spy panes, the
        /// split container with both statistic lists and their reset menus, and the node and zoom
        /// context menus. It wires the click, check, size and help handlers and applies localized
        /// resources. The zoom items use CheckOnClick, 100% starts checked, and the window has a
        /// minimum size of 320 by 200.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.mSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mGroupBox_Statistic_Device = new System.Windows.Forms.GroupBox();
            this.mListView_Statitsic_Device = new StatisticListView();
            this.Device_COL_Name = new System.Windows.Forms.ColumnHeader();
            this.Device_COL_Value = new System.Windows.Forms.ColumnHeader();
            this.mDeviceStatisticContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mResetDeviceStatisticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mResetAllDeviceStatisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDevAddressLabel = new System.Windows.Forms.Label();
            this.mComboBox_Statistic_Device = new System.Windows.Forms.ComboBox();
            this.mGroupBox_Statistik_System = new System.Windows.Forms.GroupBox();
            this.mListView_Statistic_System = new StatisticListView();
            this.System_COL_Name = new System.Windows.Forms.ColumnHeader();
            this.System_COL_Value = new System.Windows.Forms.ColumnHeader();
            this.mSystemStatisticContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mResetSystemStatisticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveInfoWhenClosingConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mStatusBar = new System.Windows.Forms.StatusStrip();
            this.mStatusBar_Pane_Hint = new System.Windows.Forms.ToolStripStatusLabel();
            this.mStatusBar_Pane_Channel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mStatusBar_Pane_SpyActive = new System.Windows.Forms.ToolStripStatusLabel();
            this.mSystemViewerToolStrip = new System.Windows.Forms.ToolStrip();
            this.mScanToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mStopScanToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.mDropDownButtonOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.mOptionsMenuItemAutoScan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mSaveInfoButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripInfo = new System.Windows.Forms.ToolStripDropDownButton();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mNodeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpenStressWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRegEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRingContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mZoom50ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mZoom75ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mZoom100ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mZoom150ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mZoom200ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).BeginInit();
            this.mSplitContainer.Panel2.SuspendLayout();
            this.mSplitContainer.SuspendLayout();
            this.mGroupBox_Statistic_Device.SuspendLayout();
            this.mDeviceStatisticContextMenuStrip.SuspendLayout();
            this.mGroupBox_Statistik_System.SuspendLayout();
            this.mSystemStatisticContextMenuStrip.SuspendLayout();
            this.mStatusBar.SuspendLayout();
            this.mSystemViewerToolStrip.SuspendLayout();
            this.mNodeContextMenuStrip.SuspendLayout();
            this.mRingContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSplitContainer
            // 
            this.mSplitContainer.BackColor = System.Drawing.SystemColors.Control;
            this.mSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.mSplitContainer, "mSplitContainer");
            this.mSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mSplitContainer.Name = "mSplitContainer";
            // 
            // mSplitContainer.Panel2
            // 
            resources.ApplyResources(this.mSplitContainer.Panel2, "mSplitContainer.Panel2");
            this.mSplitContainer.Panel2.Controls.Add(this.mGroupBox_Statistic_Device);
            this.mSplitContainer.Panel2.Controls.Add(this.mGroupBox_Statistik_System);
            this.mSplitContainer.Panel2.SizeChanged += new System.EventHandler(this.SplitContainer_Panel2_SizeChanged);
            // 
            // mGroupBox_Statistic_Device
            // 
            resources.ApplyResources(this.mGroupBox_Statistic_Device, "mGroupBox_Statistic_Device");
            this.mGroupBox_Statistic_Device.Controls.Add(this.mListView_Statitsic_Device);
            this.mGroupBox_Statistic_Device.Controls.Add(this.mDevAddressLabel);
            this.mGroupBox_Statistic_Device.Controls.Add(this.mComboBox_Statistic_Device);
            this.mGroupBox_Statistic_Device.Name = "mGroupBox_Statistic_Device";
            this.mGroupBox_Statistic_Device.TabStop = false;
            // 
            // mListView_Statitsic_Device
            // 
            resources.ApplyResources(this.mListView_Statitsic_Device, "mListView_Statitsic_Device");
            this.mListView_Statitsic_Device.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Device_COL_Name,
            this.Device_COL_Value});
            this.mListView_Statitsic_Device.ContextMenuStrip = this.mDeviceStatisticContextMenuStrip;
            this.mListView_Statitsic_Device.FullRowSelect = true;
            this.mListView_Statitsic_Device.GridLines = true;
            this.mListView_Statitsic_Device.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mListView_Statitsic_Device.MultiSelect = false;
            this.mListView_Statitsic_Device.Name = "mListView_Statitsic_Device";
            this.mListView_Statitsic_Device.UseCompatibleStateImageBehavior = false;
            this.mListView_Statitsic_Device.View = System.Windows.Forms.View.Details;
            // 
            // Device_COL_Name
            // 
            resources.ApplyResources(this.Device_COL_Name, "Device_COL_Name");
            // 
            // Device_COL_Value
            // 
            resources.ApplyResources(this.Device_COL_Value, "Device_COL_Value");
            // 
            // mDeviceStatisticContextMenuStrip
            // 
            this.mDeviceStatisticContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mResetDeviceStatisticToolStripMenuItem,
            this.mResetAllDeviceStatisticsToolStripMenuItem});
            this.mDeviceStatisticContextMenuStrip.Name = "mRingContextMenuStrip";
            resources.ApplyResources(this.mDeviceStatisticContextMenuStrip, "mDeviceStatisticContextMenuStrip");
            // 
            // mResetDeviceStatisticToolStripMenuItem
            // 
            this.mResetDeviceStatisticToolStripMenuItem.Name = "mResetDeviceStatisticToolStripMenuItem";
            resources.ApplyResources(this.mResetDeviceStatisticToolStripMenuItem, "mResetDeviceStatisticToolStripMenuItem");
            this.mResetDeviceStatisticToolStripMenuItem.Click += new System.EventHandler(this.ResetDeviceStatisticToolStripMenuItem_Click);
            // 
            // mResetAllDeviceStatisticsToolStripMenuItem
            // 
            this.mResetAllDeviceStatisticsToolStripMenuItem.Name = "mResetAllDeviceStatisticsToolStripMenuItem";
            resources.ApplyResources(this.mResetAllDeviceStatisticsToolStripMenuItem, "mResetAllDeviceStatisticsToolStripMenuItem");
            this.mResetAllDeviceStatisticsToolStripMenuItem.Click += new System.EventHandler(this.ResetAllDeviceStatisticsToolStripMenuItem_Click);
            // 
            // mDevAddressLabel
            // 
            resources.ApplyResources(this.mDevAddressLabel, "mDevAddressLabel");
            this.mDevAddressLabel.Name = "mDevAddressLabel";
            // 
            // mComboBox_Statistic_Device
            // 
            this.mComboBox_Statistic_Device.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBox_Statistic_Device.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBox_Statistic_Device, "mComboBox_Statistic_Device");
            this.mComboBox_Statistic_Device.Name = "mComboBox_Statistic_Device";
            this.mComboBox_Statistic_Device.Sorted = true;
            this.mComboBox_Statistic_Device.DropDown += new System.EventHandler(this.ComboBox_Statistic_Device_DropDown);
            this.mComboBox_Statistic_Device.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Statistic_Device_SelectedIndexChanged);
            // 
            // mGroupBox_Statistik_System
            // 
            resources.ApplyResources(this.mGroupBox_Statistik_System, "mGroupBox_Statistik_System");
            this.mGroupBox_Statistik_System.Controls.Add(this.mListView_Statistic_System);
            this.mGroupBox_Statistik_System.Name = "mGroupBox_Statistik_System";
            this.mGroupBox_Statistik_System.TabStop = false;
            // 
            // mListView_Statistic_System
            // 
            resources.ApplyResources(this.mListView_Statistic_System, "mListView_Statistic_System");
            this.mListView_Statistic_System.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.System_COL_Name,
            this.System_COL_Value});
            this.mListView_Statistic_System.ContextMenuStrip = this.mSystemStatisticContextMenuStrip;
            this.mListView_Statistic_System.FullRowSelect = true;
            this.mListView_Statistic_System.GridLines = true;
            this.mListView_Statistic_System.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mListView_Statistic_System.MultiSelect = false;
            this.mListView_Statistic_System.Name = "mListView_Statistic_System";
            this.mListView_Statistic_System.UseCompatibleStateImageBehavior = false;
            this.mListView_Statistic_System.View = System.Windows.Forms.View.Details;
            // 
            // System_COL_Name
            // 
            resources.ApplyResources(this.System_COL_Name, "System_COL_Name");
            // 
            // System_COL_Value
            // 
            resources.ApplyResources(this.System_COL_Value, "System_COL_Value");
            // 
            // mSystemStatisticContextMenuStrip
            // 
            this.mSystemStatisticContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mResetSystemStatisticToolStripMenuItem});
            this.mSystemStatisticContextMenuStrip.Name = "mRingContextMenuStrip";
            resources.ApplyResources(this.mSystemStatisticContextMenuStrip, "mSystemStatisticContextMenuStrip");
            // 
            // mResetSystemStatisticToolStripMenuItem
            // 
            this.mResetSystemStatisticToolStripMenuItem.Name = "mResetSystemStatisticToolStripMenuItem";
            resources.ApplyResources(this.mResetSystemStatisticToolStripMenuItem, "mResetSystemStatisticToolStripMenuItem");
            this.mResetSystemStatisticToolStripMenuItem.Click += new System.EventHandler(this.ResetSystemStatisticToolStripMenuItem_Click);
            // 
            // mSaveInfoWhenClosingConfigurationToolStripMenuItem
            // 
            this.mSaveInfoWhenClosingConfigurationToolStripMenuItem.Name = "mSaveInfoWhenClosingConfigurationToolStripMenuItem";
            resources.ApplyResources(this.mSaveInfoWhenClosingConfigurationToolStripMenuItem, "mSaveInfoWhenClosingConfigurationToolStripMenuItem");
            this.mSaveInfoWhenClosingConfigurationToolStripMenuItem.CheckedChanged += new System.EventHandler(this.SaveInfoWhenClosingConfigurationToolStripMenuItem_CheckedChanged);
            this.mSaveInfoWhenClosingConfigurationToolStripMenuItem.Click += new System.EventHandler(this.SaveInfoWhenClosingConfigurationToolStripMenuItem_Click);
            // 
            // mStatusBar
            // 
            this.mStatusBar.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mStatusBar, "mStatusBar");
            this.mStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mStatusBar_Pane_Hint,
            this.mStatusBar_Pane_Channel,
            this.mStatusBar_Pane_SpyActive});
            this.mStatusBar.Name = "mStatusBar";
            this.mStatusBar.SizingGrip = false;
            // 
            // mStatusBar_Pane_Hint
            // 
            this.mStatusBar_Pane_Hint.BackColor = System.Drawing.Color.Transparent;
            this.mStatusBar_Pane_Hint.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.mStatusBar_Pane_Hint.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.mStatusBar_Pane_Hint.Name = "mStatusBar_Pane_Hint";
            resources.ApplyResources(this.mStatusBar_Pane_Hint, "mStatusBar_Pane_Hint");
            this.mStatusBar_Pane_Hint.Spring = true;
            // 
            // mStatusBar_Pane_Channel
            // 
            this.mStatusBar_Pane_Channel.BackColor = System.Drawing.Color.Transparent;
            this.mStatusBar_Pane_Channel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.mStatusBar_Pane_Channel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.mStatusBar_Pane_Channel.Name = "mStatusBar_Pane_Channel";
            resources.ApplyResources(this.mStatusBar_Pane_Channel, "mStatusBar_Pane_Channel");
            // 
            // mStatusBar_Pane_SpyActive
            // 
            this.mStatusBar_Pane_SpyActive.BackColor = System.Drawing.Color.Transparent;
            this.mStatusBar_Pane_SpyActive.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.mStatusBar_Pane_SpyActive.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.mStatusBar_Pane_SpyActive.Name = "mStatusBar_Pane_SpyActive";
            resources.ApplyResources(this.mStatusBar_Pane_SpyActive, "mStatusBar_Pane_SpyActive");
            // 
            // mSystemViewerToolStrip
            // 
            this.mSystemViewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mScanToolStripButton,
            this.mStopScanToolStripLabel,
            this.mDropDownButtonOptions,
            this.toolStripSeparator2,
            this.mSaveInfoButton,
            this.toolStripInfo});
            resources.ApplyResources(this.mSystemViewerToolStrip, "mSystemViewerToolStrip");
            this.mSystemViewerToolStrip.Name = "mSystemViewerToolStrip";
            this.mSystemViewerToolStrip.Stretch = true;
            // 
            // mScanToolStripButton
            // 
            this.mScanToolStripButton.BackColor = System.Drawing.SystemColors.Window;
            this.mScanToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.mScanToolStripButton, "mScanToolStripButton");
            this.mScanToolStripButton.Name = "mScanToolStripButton";
            this.mScanToolStripButton.Click += new System.EventHandler(this.ScanToolStripButton_Click);
            // 
            // mStopScanToolStripLabel
            // 
            this.mStopScanToolStripLabel.Name = "mStopScanToolStripLabel";
            resources.ApplyResources(this.mStopScanToolStripLabel, "mStopScanToolStripLabel");
            // 
            // mDropDownButtonOptions
            // 
            this.mDropDownButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mDropDownButtonOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mOptionsMenuItemAutoScan});
            resources.ApplyResources(this.mDropDownButtonOptions, "mDropDownButtonOptions");
            this.mDropDownButtonOptions.Name = "mDropDownButtonOptions";
            // 
            // mOptionsMenuItemAutoScan
            // 
            this.mOptionsMenuItemAutoScan.Name = "mOptionsMenuItemAutoScan";
            resources.ApplyResources(this.mOptionsMenuItemAutoScan, "mOptionsMenuItemAutoScan");
            this.mOptionsMenuItemAutoScan.Click += new System.EventHandler(this.OptionsMenuItemAutoScan_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mSaveInfoButton
            // 
            this.mSaveInfoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSaveInfoButton.Image = JaldaNex.MOST.SystemViewer.Properties.Resources.save_16;
            resources.ApplyResources(this.mSaveInfoButton, "mSaveInfoButton");
            this.mSaveInfoButton.Name = "mSaveInfoButton";
            this.mSaveInfoButton.Click += new System.EventHandler(this.SaveInfoButton_Click);
            // 
            // toolStripInfo
            // 
            this.toolStripInfo.AutoToolTip = false;
            this.toolStripInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.importToolStripMenuItem,
            this.mSaveInfoWhenClosingConfigurationToolStripMenuItem});
            this.toolStripInfo.Name = "toolStripInfo";
            resources.ApplyResources(this.toolStripInfo, "toolStripInfo");
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            this.importToolStripMenuItem.Click += new System.EventHandler(this.ImportToolStripMenuItem_Click);
            // 
            // mNodeContextMenuStrip
            // 
            this.mNodeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mScanToolStripMenuItem,
            this.mNameToolStripMenuItem,
            this.mFBlockToolStripMenuItem,
            this.mOpenStressWindowToolStripMenuItem,
            this.mRegEditorToolStripMenuItem});
            this.mNodeContextMenuStrip.Name = "mNodeContextMenuStrip";
            resources.ApplyResources(this.mNodeContextMenuStrip, "mNodeContextMenuStrip");
            // 
            // mScanToolStripMenuItem
            // 
            this.mScanToolStripMenuItem.Name = "mScanToolStripMenuItem";
            resources.ApplyResources(this.mScanToolStripMenuItem, "mScanToolStripMenuItem");
            // 
            // mNameToolStripMenuItem
            // 
            this.mNameToolStripMenuItem.Name = "mNameToolStripMenuItem";
            resources.ApplyResources(this.mNameToolStripMenuItem, "mNameToolStripMenuItem");
            // 
            // mFBlockToolStripMenuItem
            // 
            this.mFBlockToolStripMenuItem.Name = "mFBlockToolStripMenuItem";
            resources.ApplyResources(this.mFBlockToolStripMenuItem, "mFBlockToolStripMenuItem");
            // 
            // mOpenStressWindowToolStripMenuItem
            // 
            this.mOpenStressWindowToolStripMenuItem.Name = "mOpenStressWindowToolStripMenuItem";
            resources.ApplyResources(this.mOpenStressWindowToolStripMenuItem, "mOpenStressWindowToolStripMenuItem");
            // 
            // mRegEditorToolStripMenuItem
            // 
            this.mRegEditorToolStripMenuItem.Name = "mRegEditorToolStripMenuItem";
            resources.ApplyResources(this.mRegEditorToolStripMenuItem, "mRegEditorToolStripMenuItem");
            // 
            // mRingContextMenuStrip
            // 
            this.mRingContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mZoomToolStripMenuItem});
            this.mRingContextMenuStrip.Name = "mRingContextMenuStrip";
            resources.ApplyResources(this.mRingContextMenuStrip, "mRingContextMenuStrip");
            this.mRingContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.RingContextMenuStrip_Opening);
            // 
            // mZoomToolStripMenuItem
            // 
            this.mZoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFitToolStripMenuItem,
            this.toolStripSeparator1,
            this.mZoom50ToolStripMenuItem,
            this.mZoom75ToolStripMenuItem,
            this.mZoom100ToolStripMenuItem,
            this.mZoom150ToolStripMenuItem,
            this.mZoom200ToolStripMenuItem});
            this.mZoomToolStripMenuItem.Name = "mZoomToolStripMenuItem";
            resources.ApplyResources(this.mZoomToolStripMenuItem, "mZoomToolStripMenuItem");
            // 
            // mFitToolStripMenuItem
            // 
            this.mFitToolStripMenuItem.CheckOnClick = true;
            this.mFitToolStripMenuItem.Name = "mFitToolStripMenuItem";
            resources.ApplyResources(this.mFitToolStripMenuItem, "mFitToolStripMenuItem");
            this.mFitToolStripMenuItem.Click += new System.EventHandler(this.FitToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mZoom50ToolStripMenuItem
            // 
            this.mZoom50ToolStripMenuItem.CheckOnClick = true;
            this.mZoom50ToolStripMenuItem.Name = "mZoom50ToolStripMenuItem";
            resources.ApplyResources(this.mZoom50ToolStripMenuItem, "mZoom50ToolStripMenuItem");
            this.mZoom50ToolStripMenuItem.Click += new System.EventHandler(this.Zoom50ToolStripMenuItem_Click);
            // 
            // mZoom75ToolStripMenuItem
            // 
            this.mZoom75ToolStripMenuItem.CheckOnClick = true;
            this.mZoom75ToolStripMenuItem.Name = "mZoom75ToolStripMenuItem";
            resources.ApplyResources(this.mZoom75ToolStripMenuItem, "mZoom75ToolStripMenuItem");
            this.mZoom75ToolStripMenuItem.Click += new System.EventHandler(this.Zoom75ToolStripMenuItem_Click);
            // 
            // mZoom100ToolStripMenuItem
            // 
            this.mZoom100ToolStripMenuItem.Checked = true;
            this.mZoom100ToolStripMenuItem.CheckOnClick = true;
            this.mZoom100ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mZoom100ToolStripMenuItem.Name = "mZoom100ToolStripMenuItem";
            resources.ApplyResources(this.mZoom100ToolStripMenuItem, "mZoom100ToolStripMenuItem");
            this.mZoom100ToolStripMenuItem.Click += new System.EventHandler(this.Zoom100ToolStripMenuItem_Click);
            // 
            // mZoom150ToolStripMenuItem
            // 
            this.mZoom150ToolStripMenuItem.CheckOnClick = true;
            this.mZoom150ToolStripMenuItem.Name = "mZoom150ToolStripMenuItem";
            resources.ApplyResources(this.mZoom150ToolStripMenuItem, "mZoom150ToolStripMenuItem");
            this.mZoom150ToolStripMenuItem.Click += new System.EventHandler(this.Zoom150ToolStripMenuItem_Click);
            // 
            // mZoom200ToolStripMenuItem
            // 
            this.mZoom200ToolStripMenuItem.CheckOnClick = true;
            this.mZoom200ToolStripMenuItem.Name = "mZoom200ToolStripMenuItem";
            resources.ApplyResources(this.mZoom200ToolStripMenuItem, "mZoom200ToolStripMenuItem");
            this.mZoom200ToolStripMenuItem.Click += new System.EventHandler(this.Zoom200ToolStripMenuItem_Click);
            // 
            // MainWindow
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mSplitContainer);
            this.Controls.Add(this.mSystemViewerToolStrip);
            this.Controls.Add(this.mStatusBar);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "MainWindow";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainWindow_HelpRequested);
            this.mSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).EndInit();
            this.mSplitContainer.ResumeLayout(false);
            this.mGroupBox_Statistic_Device.ResumeLayout(false);
            this.mGroupBox_Statistic_Device.PerformLayout();
            this.mDeviceStatisticContextMenuStrip.ResumeLayout(false);
            this.mGroupBox_Statistik_System.ResumeLayout(false);
            this.mSystemStatisticContextMenuStrip.ResumeLayout(false);
            this.mStatusBar.ResumeLayout(false);
            this.mStatusBar.PerformLayout();
            this.mSystemViewerToolStrip.ResumeLayout(false);
            this.mSystemViewerToolStrip.PerformLayout();
            this.mNodeContextMenuStrip.ResumeLayout(false);
            this.mRingContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
