/*
 * Exercises the MOST system viewer against a MostInterface built from SampleRing. xUnit creates a
 * fresh instance for each test, so each test gets its own temp configuration folder, host and
 * viewer, and Dispose deletes the folder. Tests call Start to begin a measurement on channel 1
 * before scanning. Scans are driven synchronously by calling ScanStep until IsScanning clears.
 * Controls are found by walking the window's control tree. Status hints are captured into a list,
 * whose last entry shows the latest outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Most017;
using JaldaNex.MOST.SystemViewer.GUI;
using JaldaNex.MOST.SystemViewer.IniFile;
using Xunit;

namespace JaldaNex.MOST.SystemViewer.Tests
{
    /// <summary>
    /// The system viewer as the host stand-in opens it: MOST channel 1 with the stand-in ring of
    /// five devices (position 3 in bypass), the catalogue file and a fresh configuration folder.
    /// </summary>
    public class SystemViewerTests : IDisposable
    {
        /// <summary>
        /// A unique folder per instance keeps the ring info files written by different tests apart.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "SystemViewerTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Tests change this interface (bypass, network state, ring entries) before calling Start,
        /// and the next measurement start picks up those settings.
        /// </summary>
        private readonly MostInterface mChannel = new MostInterface(MostInterface.SampleRing());
        private readonly SystemViewerHost mHost;
        private readonly SystemViewer mViewer;
        /// <summary>
        /// Collects every status hint in arrival order; tests read the last one.
        /// </summary>
        private readonly List<string> mHints = new List<string>();

        public SystemViewerTests()
        {
            Directory.CreateDirectory(mFolder);
            mHost = new SystemViewerHost(new FCatCatalogue(Path.Combine(Path.GetDirectoryName(typeof(SystemViewerTests).Assembly.Location), "Data", "MOSTFCat017.txt")), mFolder);
            mViewer = new SystemViewer(mHost);
            mViewer.StatusInfoHintChanged += (sender, e) => mHints.Add((string)e);
            mViewer.Window.CreateControl();
        }

        public void Dispose()
        {
            mViewer.Dispose();
            // The recursive delete removes any ring info and export files a test wrote into the
            // folder.
            Directory.Delete(mFolder, true);
        }

        private void Start()
        {
            // Maps channel 1 to the shared interface. Tests call this again after changing the
            // interface so the viewer sees the new state.
            mViewer.MeasurementStart(new Dictionary<uint, JaldaNex.MOST.INetworkInterface> { { 1u, mChannel } });
        }

        private void RunScans()
        {
            // Relies on ScanStep eventually ending the scan; if IsScanning never cleared, this
            // loop would not return.
            while (mViewer.IsScanning)
            {
                mViewer.ScanStep();
            }
        }

        /// <summary>
        /// Lazy depth-first walk that yields each control before its descendants, covering the
        /// whole tree.
        /// </summary>
        private IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        private ToolStripItem ToolItem(string name)
        {
            foreach (ToolStrip strip in All(mViewer.Window).OfType<ToolStrip>())
            {
                // The string indexer returns null for an unknown name, so the search moves on to
                // the next strip and finally returns null.
                ToolStripItem item = strip.Items[name];
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }

        private static ToolStripMenuItem MenuItem(ToolStripItem parent, string name)
        {
            // The casts throw if the parent has no drop-down or the named child is not a menu
            // item.
            return (ToolStripMenuItem)((ToolStripDropDownItem)parent).DropDownItems[name];
        }

        private RingPanel RingPanel
        {
            // Single fails the test if the window holds no ring panel or more than one.
            get { return All(mViewer.Window).OfType<RingPanel>().Single(); }
        }

        [Fact]
        public void ScanButton_ScansTheRing_AndShowsAddressesBypassAndOwnInterface()
        {
            Start();
            ToolStripItem scan = ToolItem("mScanToolStripButton");
            scan.PerformClick();
            // While a scan runs the button reads Stop scan, and it goes back to Scan when the scan
            // ends.
            Assert.Equal("Stop scan", scan.Text);
            RunScans();

            Assert.Equal("Scan", scan.Text);
            Assert.Equal("Scan finished.", mHints.Last());
            var nodes = mViewer.Ring.NodesInfo;
            // Position 3 is in bypass and reports address 0; the other positions read 0x100 plus
            // their position. Position 0 is flagged as the viewer's own interface.
            Assert.Equal(new uint[] { 0x100, 0x101, 0x102, 0, 0x104 }, nodes.Select(n => n.NodeAdr).ToArray());
            Assert.Equal(JaldaNex.MOST.BypassMode.Passive, nodes[3].Bypass);
            Assert.True(nodes[0].IsVN);
            Assert.Equal("NIC", nodes[2].ChipType);
            Assert.Equal(new[] { 0x01, 0x31, 0x40 }, nodes[2].FBlocks.Select(f => f.FBlockID).ToArray());
        }

        [Fact]
        public void ScanButton_StopsARunningScan()
        {
            Start();
            ToolStripItem scan = ToolItem("mScanToolStripButton");
            scan.PerformClick();
            // One step leaves the scan unfinished, so the second click takes the stop path.
            mViewer.ScanStep();
            scan.PerformClick();

            Assert.False(mViewer.IsScanning);
            Assert.Equal("Scan", scan.Text);
        }

        [Fact]
        public void Scan_IsRefused_WithTheReason()
        {
            // Each refusal leaves its reason as the last hint: first with no measurement started,
            // then with the channel bypass active, then with the network off.
            Assert.False(mViewer.ScanRing(true));
            Assert.Equal("Measurement was not started.", mHints.Last());

            mChannel.Bypass = JaldaNex.MOST.BypassMode.Active;
            Start();
            Assert.False(mViewer.ScanRing(true));
            Assert.StartsWith("No scan is possible due to one/more Bypass switches", mHints.Last());

            mChannel.Bypass = JaldaNex.MOST.BypassMode.eBypassOFF;
            mChannel.NetOn = false;
            Start();
            Assert.False(mViewer.ScanRing(true));
            Assert.Equal("Scan cannot be started due to MOST configuration is not ready.", mHints.Last());
        }

        [Fact]
        public void ScanNode_ReadsOneNodeAgain()
        {
            Start();
            mViewer.ScanRing(true);
            RunScans();
            // Taking position 3 out of bypass and rescanning only that node gives it address 0x103
            // and bypass Active.
            mChannel.Ring[3].InBypass = false;

            mViewer.ScanNode(3);
            RunScans();

            Assert.Equal(0x103u, mViewer.Ring.NodesInfo[3].NodeAdr);
            Assert.Equal(JaldaNex.MOST.BypassMode.Active, mViewer.Ring.NodesInfo[3].Bypass);
        }

        [Fact]
        public void AutoScanOption_ScansAtOnceAndAtEachMeasurementStart()
        {
            Start();
            ToolStripMenuItem autoScan = MenuItem(ToolItem("mDropDownButtonOptions"), "mOptionsMenuItemAutoScan");
            // Turning auto scan on while a measurement runs starts a scan at once. The option
            // survives a stop and start and scans again.
            autoScan.PerformClick();
            Assert.True(autoScan.Checked);
            Assert.True(mViewer.IsScanning);

            mViewer.MeasurementStop();
            Start();
            Assert.True(mViewer.IsScanning);
        }

        [Fact]
        public void NodeName_IsKeptInTheRingInfoFile_AndShownAtTheNextScan()
        {
            Start();
            mViewer.ScanRing(true);
            RunScans();
            mViewer.Ring.NodesInfo[1].Name = "Amplifier";
            // Names are saved in a section named by the node address in decimal, so 0x101 is
            // stored under 257.
            mViewer.SaveNodeName(1);

            Assert.Equal("Amplifier", IniFileUtils.ReadString("257", "Name", "", mViewer.RingInfoFile));
            // A second viewer on the same host reads the saved name back after its own scan.
            using (SystemViewer next = new SystemViewer(mHost))
            {
                next.MeasurementStart(new Dictionary<uint, JaldaNex.MOST.INetworkInterface> { { 1u, mChannel } });
                next.ScanRing(true);
                while (next.IsScanning)
                {
                    next.ScanStep();
                }
                Assert.Equal("Amplifier", next.Ring.NodesInfo[1].Name);
            }
        }

        [Fact]
        public void NodeWindowsAndHelp_AreOpenedByTheHost()
        {
            Start();
            mViewer.ScanRing(true);
            RunScans();

            mViewer.OpenFBlockMonitor(2);
            Assert.Equal("FBlock monitor: MOST 1, node 0x102", mHost.LastWindow);
            mViewer.OpenStressWindow(4);
            Assert.Equal("Stress window: MOST 1, position 4", mHost.LastWindow);
            mViewer.OpenNodeRegisterEditor(1);
            Assert.Equal("Register editor: MOST 1, position 1", mHost.LastWindow);
            mViewer.ShowHelp();
            Assert.Equal("Help: system viewer", mHost.LastWindow);
            // Disposing every open form keeps the windows opened through the host from outliving
            // the test.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        [Fact]
        public void StressWindowAndRegisterEditor_NeedAnOpenedBypass()
        {
            Start();
            // With no opened bypass the check is false; activating the channel bypass and starting
            // again makes it true.
            Assert.False(mViewer.IsAnyBypassOpened("NIC"));
            mChannel.Bypass = JaldaNex.MOST.BypassMode.Active;
            Start();
            Assert.True(mViewer.IsAnyBypassOpened("NIC"));
        }

        [Fact]
        public void RingInfo_ExportedAndImported_GivesNamesAndFBlocks()
        {
            Start();
            mViewer.ScanRing(true);
            RunScans();
            mViewer.Ring.NodesInfo[4].Name = "Tuner";
            string export = Path.Combine(mFolder, "export.ini");
            mViewer.WriteRingInfo(export);

            // Clearing position 4's FBlock list on the interface means the rescan finds none. The
            // FBlocks asserted later can therefore only come from the import.
            mChannel.Ring[4].FBlockIds = new uint[0];
            using (SystemViewer next = new SystemViewer(mHost))
            {
                next.MeasurementStart(new Dictionary<uint, JaldaNex.MOST.INetworkInterface> { { 1u, mChannel } });
                next.ScanRing(true);
                while (next.IsScanning)
                {
                    next.ScanStep();
                }
                next.ImportRingInfo(export);
                Assert.Equal("Tuner", next.Ring.NodesInfo[4].Name);
                Assert.Equal(new[] { 0x01, 0x02, 0x03 }, next.Ring.NodesInfo[4].FBlocks.Select(f => f.FBlockID).ToArray());
            }
        }

        [Fact]
        public void SaveOnClose_WritesTheRingInfoOnlyWhenChecked()
        {
            Start();
            mViewer.ScanRing(true);
            RunScans();
            // With the save option off, closing the configuration writes no ring info file.
            mViewer.ConfigurationClosing();
            Assert.False(File.Exists(mViewer.RingInfoFile));

            MenuItem(ToolItem("toolStripInfo"), "mSaveInfoWhenClosingConfigurationToolStripMenuItem").PerformClick();
            mViewer.ConfigurationClosing();
            // Position 4 has address 0x104, so its section is 260, and the NodeIndex stored there
            // is its position.
            Assert.Equal(4, IniFileUtils.ReadInteger("260", "NodeIndex", -1, mViewer.RingInfoFile));
        }

        [Fact]
        public void IniFile_MissingKeysGiveTheDefault()
        {
            string path = Path.Combine(mFolder, "rules.ini");
            IniFileUtils.WriteString("256", "Name", "A", path);
            // Writing a key twice keeps the last value. A missing key or section returns the
            // caller's default, and only sections that were written are listed.
            IniFileUtils.WriteString("256", "Name", "B", path);

            Assert.Equal("B", IniFileUtils.ReadString("256", "Name", "x", path));
            Assert.Equal("x", IniFileUtils.ReadString("256", "Other", "x", path));
            Assert.Equal(7, IniFileUtils.ReadInteger("257", "NodeIndex", 7, path));
            Assert.Equal(new List<string> { "256" }, IniFileUtils.GetSections(path));
        }

        [Fact]
        public void ZoomMenu_ScalesTheRing_AndFitFollowsThePanel()
        {
            Start();
            ToolStripItem zoom = RingPanel.ContextMenuStrip.Items["mZoomToolStripMenuItem"];
            // Choosing the 200 menu item sets the zoom setting to 2.0 and enlarges the panel's
            // scroll area. Choosing Fit then turns the fit setting on and checks its menu item.
            MenuItem(zoom, "mZoom200ToolStripMenuItem").PerformClick();
            Assert.Equal(2.0f, mViewer.MSVSettings.Zoom);
            Assert.Equal(new System.Drawing.Size(964, 764), RingPanel.AutoScrollMinSize);

            MenuItem(zoom, "mFitToolStripMenuItem").PerformClick();
            Assert.True(mViewer.MSVSettings.Fit);
            Assert.True(MenuItem(zoom, "mFitToolStripMenuItem").Checked);
        }

        [Fact]
        public void NodeTooltip_ListsFBlockNamesAndMac()
        {
            Start();
            mViewer.ScanRing(true);
            RunScans();
            Control box = All(RingPanel).OfType<DeviceBox>().ElementAt(2);

            // OnMouseMove is protected, so it is invoked by reflection to update the tooltip the
            // way a real pointer move would.
            typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(box, new object[] { new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0) });

            ToolTip toolTip = (ToolTip)typeof(MainWindow).GetField("mToolTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mViewer.Window);
            // The tooltip lists each FBlock on its own line as name and instance, followed by the
            // MAC address line.
            Assert.Equal("FBlocks\nNetBlock.00\nAudioDiskPlayer.01\nAmFmTuner.01\nMAC: 00:11:22:33:44:A2", toolTip.GetToolTip(box));
        }

        [Fact]
        public void NodeMenu_OpensOnABoxBeyondTheNodes()
        {
            Start();
            mViewer.ScanRing(true);
            RunScans();
            // Asking for one more box than there are nodes creates a box with no node behind it;
            // that box's index equals the node count.
            RingPanel.UpdateGUINodes(mViewer.Ring.NodesInfo.Count + 1);
            DeviceBox box = All(RingPanel).OfType<DeviceBox>().Single(b => RingPanel.IndexOfBox(b) == mViewer.Ring.NodesInfo.Count);

            // Its context menu must still open; it is closed again so it does not stay up for
            // later tests.
            box.ContextMenuStrip.Show(box, new System.Drawing.Point(5, 5));
            Assert.True(box.ContextMenuStrip.Visible);
            box.ContextMenuStrip.Close();
        }

        [Fact]
        public void Statistics_AreSummedPerDevice_AndReset()
        {
            Start();
            mViewer.UpdateDeviceStatistic(new JaldaNex.MOST.DeviceStatistic { NodeAddress = 0x101, CtrlTxFrames = 3 });
            // Two updates for 0x101 with values 3 and 5 leave the current value at 5 and the total
            // at 8. Only 0x101 appears in the device list.
            mViewer.UpdateDeviceStatistic(new JaldaNex.MOST.DeviceStatistic { NodeAddress = 0x101, CtrlTxFrames = 5 });
            mViewer.UpdateBusStatistic(new JaldaNex.MOST.BusStatistic { CtrlFrames = 9 });
            ComboBox devices = All(mViewer.Window).OfType<ComboBox>().Single();
            Assert.Equal(new object[] { "0x101" }, devices.Items.Cast<object>().ToArray());

            mViewer.SetCurrentDeviceStatistic(0x101);
            Assert.Equal(5, mViewer.CurrentDeviceStatistic.CtrlTxFrames);
            Assert.Equal(8, mViewer.CurrentDeviceStatistic.CtrlTxFramesTotal);
            mViewer.ResetDeviceStatistic(0x101);
            // Resetting the device clears its total, while the bus statistic keeps 9 until it is
            // reset on its own.
            Assert.Equal(0, mViewer.CurrentDeviceStatistic.CtrlTxFramesTotal);
            Assert.Equal(9, mViewer.BusStatistic.CtrlFrames);
            mViewer.ResetBusStatistic();
            Assert.Equal(0, mViewer.BusStatistic.CtrlFrames);
        }

        [Fact]
        public void ClickingAnUnlistedDevice_ShowsNoOtherDevicesStatistic()
        {
            Start();
            mViewer.ScanRing(true);
            RunScans();
            mViewer.UpdateDeviceStatistic(new JaldaNex.MOST.DeviceStatistic { NodeAddress = 0x102, CtrlTxFrames = 3 });
            // The box at index 1 holds node 0x101, which has no statistics, while 0x102 has some.
            // Clicking the box must neither select 0x102 nor show its totals.
            DeviceBox box = All(RingPanel).OfType<DeviceBox>().Single(b => RingPanel.IndexOfBox(b) == 1);

            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

            Assert.Null(All(mViewer.Window).OfType<ComboBox>().Single().SelectedItem);
            Assert.Equal(0, mViewer.CurrentDeviceStatistic.CtrlTxFramesTotal);
        }

        [Fact]
        public void StatusBar_ShowsChannelAndSpy()
        {
            // The spy flag is set before Start so the status bar shows it. After the stop, the
            // channel pane switches to the inactive text.
            mChannel.CtrlSpy = true;
            Start();
            StatusStrip status = All(mViewer.Window).OfType<StatusStrip>().Single();
            Assert.Equal("ServiceMOST 1", status.Items["mStatusBar_Pane_Channel"].Text);
            Assert.Equal("Spy", status.Items["mStatusBar_Pane_SpyActive"].Text);

            mViewer.MeasurementStop();
            Assert.Equal("Servicenot active", status.Items["mStatusBar_Pane_Channel"].Text);
        }
    }
}
