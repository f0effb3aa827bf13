/*
 * Drives the MOST system viewer through the host's measurement lifecycle. MeasurementStart takes
 * the host's network interfaces by channel, resets the ring, statistics and ring info, and may
 * start a scan; MeasurementStop ends the scan and lets the interfaces go. A scan is a queue of
 * per-position requests, each advanced one state per tick of a 50 ms Windows Forms timer, asking
 * the first interface for one piece of node information and writing it into the shared Ring.
 * Results reach the window only through the events raised here. Node names and FBlocks are cached
 * by node address and mirrored in an INI file whose sections are decimal node addresses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using JaldaNex.MOST.SystemViewer.GUI;
using JaldaNex.MOST.SystemViewer.IniFile;
using JaldaNex.MOST.SystemViewer.Model;
using JaldaNex.MOST.SystemViewer.Properties;
using Vector.MOST;

namespace JaldaNex.MOST.SystemViewer
{
    /// <summary>
    /// The controller of the system viewer: it keeps the ring, the statistics and the settings,
    /// scans the ring through the MOST network interfaces the host hands it, keeps the ring info
    /// file and tells the main window what to show. Every call and event runs on the UI thread.
    /// </summary>
    public class SystemViewer : IDisposable
    {
        #region Nested types
        /// <summary>
        /// Arguments of UpdateRequired: what to update and its information.
        /// </summary>
        public class UpdateEventArgs : EventArgs
        {
            public UpdateEventArgs(UpdateMatter updateMatter, object updateInfo)
            {
                UpdateMatter = updateMatter;
                UpdateInfo = updateInfo;
            }

            public UpdateMatter UpdateMatter { get; private set; }

            /// <summary>
            /// The object's type depends on UpdateMatter: an int node count for UM_GUINodes,
            /// UpdateBypassVNArgs for UM_GUIBypassVN and UpdateSpyVNArgs for UM_GUIVN, as raised by
            /// CreateNodes, RemoveNodesWithOpenBypass and UpdateNodeBox.
            /// </summary>
            public object UpdateInfo { get; private set; }
        }

        /// <summary>
        /// Information of UpdateMatter.UM_GUIBypassVN: the node's box, its position and bypass.
        /// </summary>
        public class UpdateBypassVNArgs
        {
            /// <summary>
            /// UpdateNodeBox sets this and NodePosition to the same list index.
            /// </summary>
            public int NodeIndex { get; set; }
            public int NodePosition { get; set; }
            public BypassMode BypassMode { get; set; }
        }

        /// <summary>
        /// Information of UpdateMatter.UM_GUIVN: adds or removes the spy icon at a position.
        /// </summary>
        public class UpdateSpyVNArgs
        {
            /// <summary>
            /// Taken from the interface's CtrlSpy, so false removes the icon when spying is off.
            /// </summary>
            public bool Add { get; set; }
            public int Position { get; set; }
        }

        /// <summary>
        /// Argument of ChangeNodeBackground; addresses are decimal strings.
        /// </summary>
        public class NodeBackgroundArgs
        {
            public int Index { get; set; }
            public string Position { get; set; }
            public string Address { get; set; }
            public string GroupAdr { get; set; }
            public string ImageBackground { get; set; }
            public string NodeInfo { get; set; }
        }
        #endregion

        #region Members
        /// <summary>
        /// Position addresses of the ring start at 0x400 (node position 0).
        /// </summary>
        private const int cPositionAddressBase = 0x400;
        /// <summary>
        /// The default name both of the configuration's ring info file and of the Save As dialog.
        /// </summary>
        private const string cRingInfoFileName = "MOSTRingInfo.ini";
        private const string cIniName = "Name";
        private const string cIniNodeIndex = "NodeIndex";
        /// <summary>
        /// FBlock keys are this prefix plus a running number (FBlock0, FBlock1, ...), as
        /// WriteRingInfo writes them.
        /// </summary>
        private const string cIniFBlock = "FBlock";

        private readonly ISystemViewerHost mHost;
        private readonly MSVSettings mMSVSettings = new MSVSettings();
        private readonly Ring mRing = new Ring();
        private readonly List<NetworkInterface> mNetworkInterfaces = new List<NetworkInterface>();
        /// <summary>
        /// Ring info by node address, filled from the INI file and updated on each save;
        /// ApplyRingInfo reads names and FBlocks from it.
        /// </summary>
        private readonly Dictionary<uint, IniFileData> mRingInfo = new Dictionary<uint, IniFileData>();
        /// <summary>
        /// Only the head of the queue is worked on; ScanStep leaves it at the head until it reaches
        /// the finished state.
        /// </summary>
        private readonly Queue<Scan> mScans = new Queue<Scan>();
        /// <summary>
        /// A Windows Forms timer, so its Tick and thus every scan step runs on the UI thread.
        /// </summary>
        private readonly Timer mScanTimer = new Timer();
        private readonly List<DeviceStatisticExt> mDeviceStatistics = new List<DeviceStatisticExt>();
        /// <summary>
        /// Never null: an unknown address in SetCurrentDeviceStatistic and each measurement start
        /// put an empty entry here.
        /// </summary>
        private DeviceStatisticExt mCurrentDeviceStatistic = new DeviceStatisticExt();
        private BusStatistic mBusStatistic = new BusStatistic();
        private MeasurementStatus mMeasurementStatus = MeasurementStatus.Init;
        /// <summary>
        /// The raw interface of the first channel handed over; it answers every node request and
        /// the max position query, and matches ScanInterface.
        /// </summary>
        private INetworkInterface mScanDevice;
        private MainWindow mMainWindow;
        #endregion

        #region Events
        public event EventHandler<UpdateEventArgs> UpdateRequired;
        public event EventHandler RefreshRequired;
        public event EventHandler<bool> StatusInfoSpyActiveChanged;
        public event GenericEventHandler ChangeNodeBackground;
        public event GenericEventHandler StatusInfoHintChanged;
        public event GenericEventHandler StatusInfoChannelChanged;
        public event GenericEventHandler ScanFinished;
        public event GenericEventHandler OnMeasurementInit;
        public event GenericEventHandler BusStatisticChanged;
        public event GenericEventHandler DeviceStatisticChanged;
        public event GenericEventHandler DeviceStatisticListChanged;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the viewer for the given host; the window is created on first use of Window.
        /// </summary>
        public SystemViewer(ISystemViewerHost host)
        {
            // FCatDatabase and RingInfoFile read from the host on each call, so the host must stay
            // valid as long as the viewer.
            mHost = host;
            // The host offers both node windows; scanning waits for a running measurement.
            mMSVSettings.CanOpenRegisterEditor = true;
            mMSVSettings.CanOpenStressWindow = true;
            // One scan step every 50 ms: a node that answers needs six ticks (chip type, node
            // address, group address, device info, GUI update, dequeue), so a ring of four such
            // nodes takes at least 1.2 s.
            mScanTimer.Interval = 50;
            mScanTimer.Tick += ScanTimer_Tick;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The system viewer's window, to be placed in a host form.
        /// </summary>
        public Control Window
        {
            get
            {
                // Created lazily so a viewer without a window raises its events to no listener.
                if (mMainWindow == null)
                {
                    mMainWindow = new MainWindow(this);
                }
                return mMainWindow;
            }
        }

        internal MSVSettings MSVSettings { get { return mMSVSettings; } }

        internal Ring Ring { get { return mRing; } }

        public IFCatManager FCatDatabase { get { return mHost.FCatDatabase; } }

        public BusStatistic BusStatistic { get { return mBusStatistic; } }

        internal DeviceStatisticExt CurrentDeviceStatistic { get { return mCurrentDeviceStatistic; } }

        public int DeviceStatisticCount { get { return mDeviceStatistics.Count; } }

        /// <summary>
        /// True while scan requests are waiting.
        /// </summary>
        public bool IsScanning { get { return mScans.Count > 0; } }

        /// <summary>
        /// The ring info file in the host's configuration folder.
        /// </summary>
        public string RingInfoFile { get { return Path.Combine(mHost.RingInfoFolder, cRingInfoFileName); } }

        /// <summary>
        /// The interface whose ring is shown and scanned: the first one the host handed over.
        /// </summary>
        private NetworkInterface ScanInterface
        {
            // mNetworkInterfaces is filled in the host's order, so index 0 is built from the same
            // pair as mScanDevice.
            get { return mNetworkInterfaces.Count > 0 ? mNetworkInterfaces[0] : null; }
        }
        #endregion

        #region Measurement (called by the host)
        /// <summary>
        /// Starts a measurement with the host's MOST network interfaces, by channel.
        /// </summary>
        public void MeasurementStart(IDictionary<uint, INetworkInterface> networkInterfaces)
        {
            // Lets the handlers of the previous measurement's interfaces go before new ones are
            // built, and clears mScanDevice so the first new pair becomes the scan device.
            ReleaseNetworkInterfaces();
            foreach (KeyValuePair<uint, INetworkInterface> pair in networkInterfaces)
            {
                mNetworkInterfaces.Add(new NetworkInterface(pair.Value, pair.Key, this));
                if (mScanDevice == null)
                {
                    // Only the first interface enumerated becomes the scan device; the others are
                    // only tracked for bypass, spy and virtual node matching.
                    mScanDevice = pair.Value;
                }
            }
            // The status must be Running before the automatic scan below, because CanScan refuses
            // any other status.
            mMeasurementStatus = MeasurementStatus.Running;
            mScans.Clear();
            mRing.NodesInfo.Clear();
            mDeviceStatistics.Clear();
            mCurrentDeviceStatistic = new DeviceStatisticExt();
            mBusStatistic = new BusStatistic();
            // Cleared before reading so the cache holds only the configuration's file; a missing
            // file leaves it empty.
            mRingInfo.Clear();
            if (File.Exists(RingInfoFile))
            {
                ReadRingInfo(RingInfoFile);
            }

            Raise(OnMeasurementInit, null);
            // Reports channel 0 when the host handed over no interface.
            Raise(StatusInfoChannelChanged, ScanInterface != null ? ScanInterface.Channel : 0u);
            bool spy = false;
            // The spy status is on as soon as any interface spies.
            foreach (NetworkInterface ni in mNetworkInterfaces)
            {
                spy |= ni.CtrlSpy;
            }
            if (StatusInfoSpyActiveChanged != null)
            {
                StatusInfoSpyActiveChanged(this, spy);
            }

            uint maxPosition;
            // 65535 is taken as no valid node address (CanScan reports it so); then no node boxes
            // are made until a scan succeeds.
            if (ScanInterface != null && ScanInterface.NodeAddress != 65535u &&
                mScanDevice.GetMaxPosition(out maxPosition))
            {
                CreateNodes((int)maxPosition);
            }
            // CanPerformScan raises Changed, which enables the scan button.
            mMSVSettings.CanPerformScan = ScanInterface != null;
            if (mMSVSettings.AutomaticAddrScan)
            {
                // Goes through CanScan, so a refused automatic scan only sets the status hint.
                ScanRing(true);
            }
            Raise(RefreshRequired);
        }

        /// <summary>
        /// Stops the measurement: a running scan ends and the interfaces are let go.
        /// </summary>
        public void MeasurementStop()
        {
            // Stops first so no timer tick asks an interface that is let go right after.
            StopScan();
            mMeasurementStatus = MeasurementStatus.Stop;
            ReleaseNetworkInterfaces();
            // Disables the scan button; a later ScanRing fails in CanScan on the stopped status
            // anyway.
            mMSVSettings.CanPerformScan = false;
            Raise(StatusInfoChannelChanged, 0u);
        }

        /// <summary>
        /// The host closes the configuration: the ring info is saved where the user asked for it.
        /// </summary>
        public void ConfigurationClosing()
        {
            if (mMSVSettings.AutoSaveRingInfo)
            {
                SaveRingInfo();
            }
        }

        /// <summary>
        /// A new bus statistic snapshot from the host.
        /// </summary>
        public void UpdateBusStatistic(BusStatistic busStatistic)
        {
            // The snapshot replaces the previous one, it is not summed.
            mBusStatistic = busStatistic;
            Raise(BusStatisticChanged, null);
        }

        /// <summary>
        /// A new statistic snapshot of one device from the host: added to its running totals.
        /// </summary>
        public void UpdateDeviceStatistic(DeviceStatistic deviceStatistic)
        {
            // The first entry whose Update accepts the snapshot takes it; the detail view is told
            // only when that entry is the one shown.
            foreach (DeviceStatisticExt entry in mDeviceStatistics)
            {
                if (entry.Update(deviceStatistic))
                {
                    if (entry == mCurrentDeviceStatistic)
                    {
                        Raise(DeviceStatisticChanged, null);
                    }
                    return;
                }
            }
            // No entry accepted it: a new device gets its own entry and the list of addresses is
            // refreshed.
            mDeviceStatistics.Add(new DeviceStatisticExt(deviceStatistic));
            Raise(DeviceStatisticListChanged, null);
        }
        #endregion

        #region Scan
        /// <summary>
        /// Starts a scan of every ring position, or stops the running one; returns whether a scan
        /// is running afterwards. Where no scan is possible the status bar tells why.
        /// </summary>
        public bool ScanRing(bool start)
        {
            if (!start)
            {
                StopScan();
                return false;
            }
            // A running scan is not queued twice; the call still reports a running scan.
            if (IsScanning)
            {
                return true;
            }
            uint maxPosition;
            if (!CanScan(out maxPosition))
            {
                return false;
            }
            // The boxes are rebuilt only when the ring size changed, which also clears all scanned
            // information.
            if (mRing.NodesInfo.Count != maxPosition)
            {
                CreateNodes((int)maxPosition);
            }
            // Each position gets a request to position address 0x400 plus the position; with a max
            // position of 3 these are 0x400, 0x401 and 0x402.
            for (int position = 0; position < maxPosition; position++)
            {
                mScans.Enqueue(new Scan(ScanType.Scan_Ring, ScanState.Scan_ChipType,
                    cPositionAddressBase + position, position));
            }
            mScanTimer.Start();
            return true;
        }

        /// <summary>
        /// Scans the node at the given ring position.
        /// </summary>
        public void ScanNode(int index)
        {
            uint maxPosition;
            // An index outside the node list or a refused scan does nothing; CanScan then sets the
            // status hint.
            if (index < 0 || index >= mRing.NodesInfo.Count || !CanScan(out maxPosition))
            {
                return;
            }
            // Queued behind any running ring scan, so the node is scanned again after it.
            mScans.Enqueue(new Scan(ScanType.Scan_Node, ScanState.Scan_ChipType,
                cPositionAddressBase + index, index));
            mScanTimer.Start();
        }

        /// <summary>
        /// Switches the automatic address scan (a ring scan at each measurement start) on or off;
        /// switched on during a measurement, it scans at once.
        /// </summary>
        public void ChangeAutoAddrScanMode(bool on)
        {
            mMSVSettings.AutomaticAddrScan = on;
            // Scans at once only during a measurement and when no scan waits, so switching on
            // never doubles the queue.
            if (on && mMeasurementStatus == MeasurementStatus.Running && !IsScanning)
            {
                ScanRing(true);
            }
        }

        /// <summary>
        /// Whether any bypass switch of the hardware is opened (active).
        /// </summary>
        public bool IsAnyBypassOpened(string chipType)
        {
            // Only the interfaces' own bypass state decides; the chip type given is not looked at.
            foreach (NetworkInterface ni in mNetworkInterfaces)
            {
                if (ni.AllBypass == BypassMode.Active)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Processes one step of the first waiting scan.
        /// </summary>
        internal void ScanStep()
        {
            // Also stops the timer when StopScan cleared the queue between ticks.
            if (mScans.Count == 0)
            {
                mScanTimer.Stop();
                return;
            }
            Scan scan = mScans.Peek();
            // The scan's position is used as index into the node list, so the list must still hold
            // the count CreateNodes made.
            Node node = mRing.NodesInfo[scan.Position];
            object answer;
            switch (scan.CurrentScanState)
            {
                case ScanState.Scan_ChipType:
                    // The address shows in hex, so position 5 reads as 405 in the hint.
                    Raise(StatusInfoHintChanged, Resources.ScanningNodeAt + scan.DestinationAddress.ToString("X"));
                    if (Request(scan, NodeInfoRequest.ChipType, out answer))
                    {
                        node.ChipType = (string)answer;
                        node.Bypass = BypassMode.Active;
                        // The remaining states each ask one more request, one per tick, and never
                        // end the scan early.
                        scan.CurrentScanState = ScanState.Scan_NodeAddress;
                    }
                    else
                    {
                        // A node that does not answer is in bypass.
                        node.Bypass = BypassMode.Passive;
                        scan.CurrentScanState = ScanState.Scan_UpdateGUI;
                    }
                    break;
                case ScanState.Scan_NodeAddress:
                    // A node address that does not come gives 0, which IdentifyVirtualNode,
                    // SaveNodeName and the ring info all treat as unknown.
                    node.NodeAdr = Request(scan, NodeInfoRequest.NodeAddress, out answer) ? (uint)answer : 0u;
                    scan.CurrentScanState = ScanState.Scan_GroupAddress;
                    break;
                case ScanState.Scan_GroupAddress:
                    node.GroupAdr = Request(scan, NodeInfoRequest.GroupAddress, out answer) ? (uint)answer : 0u;
                    scan.CurrentScanState = ScanState.Scan_DeviceInfo_MOSTVersion;
                    break;
                case ScanState.Scan_DeviceInfo_MOSTVersion:
                    // MOST version, MAC address and FBlock IDs share one tick; each missing answer
                    // leaves an empty or zero value.
                    node.MOSTVersion = Request(scan, NodeInfoRequest.MOSTVersion, out answer) ? (string)answer : string.Empty;
                    node.NodeMacAdr = Request(scan, NodeInfoRequest.MacAddress, out answer) ? (long)answer : 0L;
                    // A fresh list drops FBlocks of an earlier scan, so ApplyRingInfo can tell a
                    // node without FBlocks.
                    node.FBlocks = new List<FBlock>();
                    if (Request(scan, NodeInfoRequest.FBlockIds, out answer))
                    {
                        foreach (uint id in (uint[])answer)
                        {
                            // Each ID holds the FBlock in its upper bits and the instance in its
                            // lowest byte: 0x5203 gives FBlock 0x52, instance 3.
                            node.FBlocks.Add(new FBlock { FBlockID = (int)(id >> 8), InstanceID = (int)(id & 0xFF) });
                        }
                    }
                    scan.CurrentScanState = ScanState.Scan_UpdateGUI;
                    break;
                case ScanState.Scan_UpdateGUI:
                    // Ring info is applied before the virtual node check and the redraw so the box
                    // shows the stored name.
                    ApplyRingInfo(node);
                    IdentifyVirtualNode(scan.Position, node);
                    UpdateNodeBox(scan.Position);
                    scan.CurrentScanState = ScanState.Scan_Finished;
                    break;
                default:
                    // Reached in the finished state; the scan leaves the queue only here, so
                    // IsScanning stays true until its last tick.
                    mScans.Dequeue();
                    // Only the last scan of the queue ends the timer and tells listeners, so a
                    // ring scan reports once, not per node.
                    if (mScans.Count == 0)
                    {
                        mScanTimer.Stop();
                        Raise(StatusInfoHintChanged, Resources.ScanFinished);
                        Raise(ScanFinished, null);
                        Raise(RefreshRequired);
                    }
                    break;
            }
        }

        private void ScanTimer_Tick(object sender, EventArgs e)
        {
            ScanStep();
        }

        private bool Request(Scan scan, NodeInfoRequest request, out object answer)
        {
            // The request goes to the scan's ring position, not to DestinationAddress, which only
            // feeds the status hint.
            bool answered = mScanDevice.RequestNodeInfo((uint)scan.Position, request, out answer);
            // Records the transition on the scan so the outcome of its last request stays with it.
            scan.CurrentTransition = answered ? ScanTransition.Scan_GotAnswer : ScanTransition.Scan_NoAnswer;
            return answered;
        }

        private bool CanScan(out uint maxPosition)
        {
            // Stays 0 unless every check passes and the device reports the max position.
            maxPosition = 0;
            string reason = null;
            // The checks run in this order and only the first failing one is reported as the hint.
            if (mMeasurementStatus != MeasurementStatus.Running)
            {
                reason = Resources.MeasurementNotStarted;
            }
            else if (ScanInterface == null)
            {
                reason = Resources.NoScanSinceNoChannelActive;
            }
            else if (IsAnyBypassOpened(null))
            {
                reason = Resources.NoScanSinceBypassActive + " " + Resources.AllHwBypassClosed;
            }
            else if (ScanInterface.NodeAddress == 65535u)
            {
                reason = Resources.NoScanSinceNoValidNodeAddr;
            }
            else if (!mScanDevice.GetMaxPosition(out maxPosition))
            {
                reason = Resources.NoScanSinceNotConfigOk;
            }
            if (reason != null)
            {
                Raise(StatusInfoHintChanged, reason);
            }
            // True only when no reason was found, which also means maxPosition was read.
            return reason == null;
        }

        private void StopScan()
        {
            // Remembered before clearing, because IsScanning reads the queue, so ScanFinished is
            // raised only when a scan was really stopped.
            bool wasScanning = IsScanning;
            mScans.Clear();
            mScanTimer.Stop();
            if (wasScanning)
            {
                Raise(ScanFinished, null);
            }
        }

        private void CreateNodes(int count)
        {
            // All earlier node information is dropped; positions run from 0 to count minus 1.
            mRing.NodesInfo.Clear();
            for (int position = 0; position < count; position++)
            {
                mRing.NodesInfo.Add(new Node { NodePosition = (uint)position });
            }
            // The window rebuilds its boxes from the count carried in the event.
            Raise(UpdateRequired, new UpdateEventArgs(UpdateMatter.UM_GUINodes, count));
        }

        /// <summary>
        /// A node with the address of one of the hardware's interfaces is that interface (a
        /// virtual node of the tool).
        /// </summary>
        private void IdentifyVirtualNode(int position, Node node)
        {
            foreach (NetworkInterface ni in mNetworkInterfaces)
            {
                // Address 0 means the node gave no address, so it never matches an interface.
                if (node.NodeAdr != 0 && ni.NodeAddress == node.NodeAdr)
                {
                    node.IsVN = true;
                    node.VNChannel = ni.Channel;
                    // The old position is kept before the new one is set, so a move of the tool's
                    // node in the ring can be seen.
                    ni.PreviousNodePosition = ni.NodePosition;
                    ni.NodePosition = (uint)position;
                    ni.NodeIndex = position;
                    ni.NodeMacAddress = node.NodeMacAdr;
                    ni.StableState = true;
                }
            }
        }

        /// <summary>
        /// Redraws the box of a node: background, texts, timing and spy icons.
        /// </summary>
        private void UpdateNodeBox(int index)
        {
            Node node = mRing.NodesInfo[index];
            Raise(UpdateRequired, new UpdateEventArgs(UpdateMatter.UM_GUIBypassVN,
                new UpdateBypassVNArgs { NodeIndex = index, NodePosition = index, BypassMode = node.Bypass }));
            foreach (NetworkInterface ni in mNetworkInterfaces)
            {
                // Every interface placed at this index gets its spy icon added or removed by its
                // CtrlSpy state.
                if (node.IsVN && ni.NodeIndex == index)
                {
                    Raise(UpdateRequired, new UpdateEventArgs(UpdateMatter.UM_GUIVN,
                        new UpdateSpyVNArgs { Add = ni.CtrlSpy, Position = index }));
                }
            }
        }

        /// <summary>
        /// Removes the nodes in bypass from the ring, each after the user agreed.
        /// </summary>
        public void RemoveNodesWithOpenBypass()
        {
            bool removed = false;
            // Walks a copy so nodes can be removed from the list while looping; each node in
            // bypass asks the user once, and Cancel keeps it.
            foreach (Node node in mRing.NodesInfo.ToArray())
            {
                if (node.Bypass == BypassMode.Passive &&
                    MessageBox.Show(Resources.ErrRemovingNodes + node.NodeAdr.ToString("X"), Resources.WindowTitle,
                        MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    mRing.NodesInfo.Remove(node);
                    removed = true;
                }
            }
            if (removed)
            {
                // The count goes to the window before the boxes are redrawn, since every later
                // node moved down one index.
                Raise(UpdateRequired, new UpdateEventArgs(UpdateMatter.UM_GUINodes, mRing.NodesInfo.Count));
                for (int index = 0; index < mRing.NodesInfo.Count; index++)
                {
                    UpdateNodeBox(index);
                }
            }
        }
        #endregion

        #region Ring info
        /// <summary>
        /// Stores the name of the node at the given index in the ring info file.
        /// </summary>
        public void SaveNodeName(int index)
        {
            Node node = mRing.NodesInfo[index];
            // A node without address gets no file entry, but its box is still redrawn with the new
            // name.
            if (node.NodeAdr != 0)
            {
                // Written at once, section named by the decimal node address, and mirrored in the
                // cache so a later scan keeps the name.
                IniFileUtils.WriteString(node.NodeAdr.ToString(), cIniName, node.Name, RingInfoFile);
                GetRingInfo(node.NodeAdr).Name = node.Name;
            }
            UpdateNodeBox(index);
        }

        /// <summary>
        /// Saves the ring info (names and FBlocks of the nodes) in the configuration's file.
        /// </summary>
        public void SaveRingInfo()
        {
            WriteRingInfo(RingInfoFile);
        }

        /// <summary>
        /// Exports the ring info to a file the user chooses.
        /// </summary>
        public void SaveAsRingInfo()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "INI (*.ini)|*.ini";
                dialog.FileName = cRingInfoFileName;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Also updates the cache, although the file written is not the configuration's
                    // one.
                    WriteRingInfo(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Imports the ring info from a file the user chooses and shows it on the ring.
        /// </summary>
        public void LoadRingInfo()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "INI (*.ini)|*.ini";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The chosen file is merged into the cache: addresses found there replace
                    // cached entries, others stay.
                    ImportRingInfo(dialog.FileName);
                }
            }
        }

        internal void WriteRingInfo(string path)
        {
            for (int index = 0; index < mRing.NodesInfo.Count; index++)
            {
                Node node = mRing.NodesInfo[index];
                // Nodes without an address and secondary nodes get no section.
                if (node.NodeAdr == 0 || node.SecondaryNode)
                {
                    continue;
                }
                string section = node.NodeAdr.ToString();
                IniFileUtils.WriteString(section, cIniName, node.Name, path);
                IniFileUtils.WriteInteger(section, cIniNodeIndex, index, path);
                for (int i = 0; i < node.FBlocks.Count; i++)
                {
                    // Packs the FBlock as FBlockID * 256 + InstanceID, the inverse of
                    // ReadRingInfo: FBlock 0x52, instance 3 is written as 0x5203.
                    IniFileUtils.WriteInteger(section, cIniFBlock + i,
                        node.FBlocks[i].FBlockID * 256 + node.FBlocks[i].InstanceID, path);
                }
                IniFileData data = GetRingInfo(node.NodeAdr);
                data.Name = node.Name;
                data.NodeIndex = (uint)index;
                // The cache gets its own copy of the list, so later changes of the node's FBlocks
                // do not reach it.
                data.FBlocks = new List<FBlock>(node.FBlocks);
            }
        }

        internal void ImportRingInfo(string path)
        {
            ReadRingInfo(path);
            // Every node gets the new names and redraws, without a new scan.
            for (int index = 0; index < mRing.NodesInfo.Count; index++)
            {
                ApplyRingInfo(mRing.NodesInfo[index]);
                UpdateNodeBox(index);
            }
            Raise(RefreshRequired);
        }

        private void ReadRingInfo(string path)
        {
            foreach (string section in IniFileUtils.GetSections(path))
            {
                IniFileData data = new IniFileData();
                data.Name = IniFileUtils.ReadString(section, cIniName, string.Empty, path);
                // A section without NodeIndex gets 65535.
                data.NodeIndex = (uint)IniFileUtils.ReadInteger(section, cIniNodeIndex, 65535, path);
                foreach (string key in IniFileUtils.GetKeys(section, cIniFBlock, path))
                {
                    int id = IniFileUtils.ReadInteger(section, key, 0, path);
                    data.FBlocks.Add(new FBlock { FBlockID = id >> 8, InstanceID = id & 0xFF });
                }
                // The section name is parsed as a decimal node address; a name that is not a
                // number makes Convert.ToUInt32 throw and stops the read there. A repeated address
                // overwrites the earlier entry.
                mRingInfo[Convert.ToUInt32(section)] = data;
            }
        }

        /// <summary>
        /// Gives a node its stored name, and its stored FBlocks where the scan found none.
        /// </summary>
        private void ApplyRingInfo(Node node)
        {
            IniFileData data;
            if (node.NodeAdr == 0 || !mRingInfo.TryGetValue(node.NodeAdr, out data))
            {
                return;
            }
            // An empty stored name keeps the node's current name.
            if (data.Name != string.Empty)
            {
                node.Name = data.Name;
            }
            // Stored FBlocks only fill a node the scan gave none, so scanned FBlocks always win.
            if (node.FBlocks.Count == 0)
            {
                node.FBlocks.AddRange(data.FBlocks);
            }
        }

        /// <summary>
        /// Returns the cached entry for the address, creating and storing an empty one the first
        /// time, so callers can write into it.
        /// </summary>
        private IniFileData GetRingInfo(uint nodeAddress)
        {
            IniFileData data;
            if (!mRingInfo.TryGetValue(nodeAddress, out data))
            {
                data = new IniFileData();
                mRingInfo[nodeAddress] = data;
            }
            return data;
        }
        #endregion

        #region Node windows, help
        public void OpenFBlockMonitor(int index)
        {
            // The FBlock monitor is opened by node address; the other two windows by ring
            // position. Each does nothing without an interface or with an index outside the node
            // list.
            if (ScanInterface != null && index >= 0 && index < mRing.NodesInfo.Count)
            {
                mHost.OpenFBlockMonitor(ScanInterface.Channel, mRing.NodesInfo[index].NodeAdr);
            }
        }

        public void OpenStressWindow(int index)
        {
            if (ScanInterface != null && index >= 0 && index < mRing.NodesInfo.Count)
            {
                mHost.OpenStressWindow(ScanInterface.Channel, (uint)index);
            }
        }

        public void OpenNodeRegisterEditor(int index)
        {
            if (ScanInterface != null && index >= 0 && index < mRing.NodesInfo.Count)
            {
                mHost.OpenNodeRegisterEditor(ScanInterface.Channel, (uint)index);
            }
        }

        public void ShowHelp()
        {
            mHost.ShowHelp();
        }
        #endregion

        #region Statistics
        public void ResetBusStatistic()
        {
            // A fresh object rather than a cleared one, so a listener keeping the old snapshot
            // keeps its values.
            mBusStatistic = new BusStatistic();
            Raise(BusStatisticChanged, null);
        }

        public void ResetDeviceStatistic(uint nodeAddress)
        {
            // Resets every entry with the address, and tells the detail view even when none
            // matched.
            foreach (DeviceStatisticExt entry in mDeviceStatistics)
            {
                if (entry.NodeAddress == nodeAddress)
                {
                    entry.Reset();
                }
            }
            Raise(DeviceStatisticChanged, null);
        }

        public void ResetDeviceStatistics()
        {
            foreach (DeviceStatisticExt entry in mDeviceStatistics)
            {
                entry.Reset();
            }
            Raise(DeviceStatisticChanged, null);
        }

        /// <summary>
        /// Selects the device statistic shown; an unknown address shows an empty one.
        /// </summary>
        public void SetCurrentDeviceStatistic(int nodeAddress)
        {
            // Only selects; no event is raised, so the caller shows the new entry itself.
            mCurrentDeviceStatistic = mDeviceStatistics.Find(entry => entry.NodeAddress == nodeAddress)
                ?? new DeviceStatisticExt();
        }

        public List<long> GetDeviceStatisticNodeAddressList()
        {
            // The addresses in the order the devices first reported.
            return mDeviceStatistics.ConvertAll(entry => entry.NodeAddress);
        }
        #endregion

        #region Helpers
        private void Raise(GenericEventHandler handler, object e)
        {
            // Raising only with a handler avoids a NullReferenceException when nobody listens; the
            // same holds for the two overloads below.
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void Raise(EventHandler<UpdateEventArgs> handler, UpdateEventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ReleaseNetworkInterfaces()
        {
            foreach (NetworkInterface ni in mNetworkInterfaces)
            {
                // Each interface drops its handlers before the list is cleared, so none of them
                // keeps calling into this viewer.
                ni.ReleaseHandlers();
            }
            mNetworkInterfaces.Clear();
            mScanDevice = null;
        }

        public void Dispose()
        {
            // The timer goes first so no tick runs a scan step while the interfaces are let go.
            mScanTimer.Dispose();
            ReleaseNetworkInterfaces();
            // The window exists only if Window was read.
            if (mMainWindow != null)
            {
                mMainWindow.Dispose();
            }
        }
        #endregion
    }
}
