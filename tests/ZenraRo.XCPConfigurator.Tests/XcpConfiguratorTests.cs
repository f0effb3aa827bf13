/*
 * Drives the XCP configurator end to end in xUnit tests, the way a host would build and use it. A
 * harness creates the application object, a callback provider with feature mode 4, the
 * configurator and its main control docked in a shown form, and copies Engine.a2l from the test
 * output's Data folder into a fresh temporary folder. Tests add devices through the COM or
 * application services and reach private controls and methods by name through Reflect to click
 * toolbar buttons, focus tree nodes, hit grid cells and answer dialogs. They then assert on the
 * model that the data manager holds. Dialog and file-dialog handlers are registered before the
 * action that opens the dialog, and each harness is disposed at the end of its test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Xcp036;
using Xunit;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Views.MainView;

/// <summary>
/// The configurator as the host makes it: application object, callback provider, main control in a form;
/// the A2L file is copied into a folder of its own.
/// </summary>
internal sealed class XcpConfiguratorHarness : IDisposable
{
    /// <summary>
    /// The host application object; tests read its used-file list and help topics and begin or end
    /// its measurement through it.
    /// </summary>
    public readonly XcpApplication App = new XcpApplication();
    /// <summary>
    /// The locked-window test shows that a provider created without feature mode 4 leaves the
    /// configurator's control disabled.
    /// </summary>
    public readonly XcpCallbackProvider Callbacks = new XcpCallbackProvider { FeatureMode = 4 };
    public readonly VXcpConfigurator Configurator;
    public readonly VMainControl Main;
    public readonly Form Window = new Form();
    /// <summary>
    /// A new GUID in "N" format (32 hex digits, no hyphens) gives each harness its own folder, so
    /// files written by one test never meet another's, and Dispose can delete the folder
    /// recursively.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "xcp036_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Path of the per-test copy; the CCP and float tests rewrite this copy before adding a device,
    /// leaving the shared data file untouched.
    /// </summary>
    public readonly string A2L;

    public XcpConfiguratorHarness()
    {
        // File.Copy does not create missing directories, so the folder must exist first.
        Directory.CreateDirectory(Folder);
        A2L = Path.Combine(Folder, "Engine.a2l");
        // The source file is found next to the test assembly, under Data; the copy cannot collide
        // with an existing file because the folder is new.
        File.Copy(Path.Combine(Path.GetDirectoryName(typeof(XcpConfiguratorHarness).Assembly.Location), "Data", "Engine.a2l"), A2L);
        Configurator = new VXcpConfigurator(App);
        // Set straight after construction, before Control is read and shown.
        Configurator.XcpCallbackProvider = Callbacks;
        // Tests use this control's private field names, such as mTreeControl and
        // mSignalGridControl, through Reflect.
        Main = (VMainControl)Configurator.Control;
        Main.Dock = DockStyle.Fill;
        Window.Controls.Add(Main);
        // Showing the form creates the window handles, so the node bounds, cell rectangles and
        // header positions that the mouse-driven tests compute are laid out.
        Window.Show();
    }

    public VDataManager Data
    {
        // Read through reflection on every access, not cached; after SaveAndLoad the tests read
        // the loaded configurator's own field instead.
        get { return (VDataManager)Reflect.Get(Configurator, "mDataManager"); }
    }

    public VDevice AddCanDevice()
    {
        // The transport type is passed in directly, so this path never shows the protocol choice
        // dialog.
        Configurator.COMServices.AddDevice(A2L, XcpType.XcpOnCan);
        // Relies on a new device being appended at the end of the list; a second call gives a
        // device named Engine_1, as the remove test checks.
        return Data.DeviceList.Last();
    }

    /// <summary>
    /// Only top-level nodes are searched; if no node's record is a device item for this device, the
    /// focus stays where it was.
    /// </summary>
    public void SelectDevice(VDevice device)
    {
        var tree = (ZenraRo.XCPConfigurator.Views.SelectionView.VTreeControl)Reflect.Get(Main, "mTreeControl");
        foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in tree.TreeList.Nodes)
        {
            var item = tree.TreeList.GetDataRecordByNode(node) as ZenraRo.XCPConfigurator.Views.SelectionView.VTreeItemDevice;
            if (item != null && item.Device == device)
            {
                tree.TreeList.FocusedNode = node;
            }
        }
    }

    /// <summary>
    /// Only the second tree level (children of each device node) is searched; the last matching
    /// child gets the focus, and without a match nothing changes.
    /// </summary>
    public void SelectGroup(VMeasurementGroup group)
    {
        var tree = (ZenraRo.XCPConfigurator.Views.SelectionView.VTreeControl)Reflect.Get(Main, "mTreeControl");
        foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in tree.TreeList.Nodes)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in node.Nodes)
            {
                var item = tree.TreeList.GetDataRecordByNode(child) as ZenraRo.XCPConfigurator.Views.SelectionView.VTreeItemMeasurementGroup;
                if (item != null && item.MeasurementGroup == group)
                {
                    tree.TreeList.FocusedNode = child;
                }
            }
        }
    }

    /// <summary>
    /// Takes the private field name of a ToolStripButton on the main control; PerformClick runs its
    /// Click handlers without any mouse input.
    /// </summary>
    public void Click(string button)
    {
        ((ToolStripButton)Reflect.Get(Main, button)).PerformClick();
    }

    /// <summary>
    /// The window is closed before the configurator is disposed, and folder deletion comes last; an
    /// IOException there is swallowed so the test result does not depend on cleanup, which may
    /// leave the folder behind.
    /// </summary>
    public void Dispose()
    {
        Window.Close();
        Configurator.Dispose();
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}


/// <summary>
/// Covers adding devices from the A2L copy over each transport and removing them, each test on a
/// harness of its own.
/// </summary>
public class XcpConfiguratorTests
{
    [Fact]
    public void AddDeviceFromA2LReadsTransportSettingsAndSignals()
    {
        using (var h = new XcpConfiguratorHarness())
        {
            VDevice device = h.AddCanDevice();

            Assert.Equal("Engine", device.Name);
            // The u suffix makes the literals uint, so Assert.Equal compares them as uint against
            // the identifiers.
            Assert.Equal(0x7E0u, device.NetworkSettings.Can.RequestId);
            Assert.Equal(0x7E1u, device.NetworkSettings.Can.ResponseId);
            // The A2L copy holds four signals; the tests below use EngineSpeed, IdleSpeed, Gear
            // and CoolantTemp, and the signal grid shows four rows.
            Assert.Equal(4, device.DatabaseSignalList.Count);
            Assert.Equal(2, device.DaqEventListA2L.Count);
            // A new device starts with one measurement group, which is active; the toolbar test
            // counts two groups after adding one.
            Assert.True(device.GetActiveMeasurementGroup() != null);
            // Assert.Contains takes the A2L path as the item to find in the Files collection.
            Assert.Contains(h.A2L, h.App.XcpUsedFiles.Files);
        }
    }

    [Fact]
    public void EthernetDeviceChosenInTheProtocolDialogReadsItsAddressAndPort()
    {
        using (var h = new XcpConfiguratorHarness())
        {
            // Registered before AddA2LFile, which shows the protocol choice dialog; Single throws
            // unless exactly one combo item has the Ethernet type.
            Dialogs.OnDialog<VProtocolChoiceDialog>(dialog =>
            {
                var protocols = Reflect.Get<ComboBox>(dialog, "mCbProtocol");
                protocols.SelectedItem = protocols.Items.Cast<VProtocolTypeItem>().Single(i => i.Protocol.XcpType == XcpType.XcpOnEthernet);
                Reflect.Get<Button>(dialog, "mBtnOk").PerformClick();
            });
            // This application-services path asks for the protocol through the dialog, unlike
            // COMServices.AddDevice, which is given the type.
            h.Configurator.ApplicationServices.AddA2LFile(h.A2L);

            // Single also proves that exactly one device was created by the dialog path.
            VDevice device = h.Data.DeviceList.Single();
            Assert.Equal("192.168.10.7", device.NetworkSettings.Ip.Host);
            Assert.Equal(5555, device.NetworkSettings.Ip.Port);
        }
    }

    [Fact]
    public void FlexRayDeviceChosenInTheProtocolDialogReadsItsNax()
    {
        using (var h = new XcpConfiguratorHarness())
        {
            Dialogs.OnDialog<VProtocolChoiceDialog>(dialog =>
            {
                var protocols = Reflect.Get<ComboBox>(dialog, "mCbProtocol");
                // The same dialog flow as the Ethernet test, this time picking the one FlexRay
                // item.
                protocols.SelectedItem = protocols.Items.Cast<VProtocolTypeItem>().Single(i => i.Protocol.XcpType == XcpType.XcpOnFlexRay);
                Reflect.Get<Button>(dialog, "mBtnOk").PerformClick();
            });
            h.Configurator.ApplicationServices.AddA2LFile(h.A2L);

            // The Nax value is read from the FlexRay transport settings in the A2L copy.
            Assert.Equal(0x2Au, h.Data.DeviceList.Single().NetworkSettings.FlexRay.Nax);
        }
    }

    [Fact]
    public void RemoveDeviceFromComApiAndAll()
    {
        using (var h = new XcpConfiguratorHarness())
        {
            VDevice first = h.AddCanDevice();
            h.AddCanDevice();
            Assert.Equal(2, h.Data.DeviceList.Count);
            // A second device from the same file gets the suffix _1 on its name.
            Assert.Equal("Engine_1", h.Data.DeviceList[1].Name);

            // Handle is nullable; Value throws if the device has no handle.
            h.Configurator.COMServices.RemoveDevice(first.Handle.Value);
            Assert.Single(h.Data.DeviceList);

            // Removes all remaining devices at once, unlike the handle-based COM call.
            h.Configurator.ApplicationServices.RemoveDevices();
            Assert.Empty(h.Data.DeviceList);
        }
    }
}

/// <summary>
/// Covers persistence, toolbar and context-menu actions, property-grid editing, runtime actions and
/// host integration, each on a fresh harness.
/// </summary>
public class XcpConfiguratorJobTests
{
    /// <summary>
    /// Returns a new harness each time; callers own it and dispose it through using.
    /// </summary>
    private static XcpConfiguratorHarness Open()
    {
        return new XcpConfiguratorHarness();
    }

    [Fact]
    public void ExportAndImportDeviceConfiguration()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            // A request identifier different from the A2L value proves that the export carries the
            // edited settings, not just the A2L defaults.
            device.NetworkSettings.Can.RequestId = 0x123;
            device.GetActiveMeasurementGroup().SignalInstanceList.First(s => s.Name == "EngineSpeed").Enabled = true;
            string file = Path.Combine(h.Folder, "Engine.xcpcfg");

            ((VXcpApplicationServices)h.Configurator.ApplicationServices).ExportDevice(file, ZenraRo.XCPConfigurator.Persistency.XcpCANwinVersion.eCurrentVersion);
            // Clearing the list before the import makes the single device found afterwards the
            // imported one, not the original.
            h.Configurator.ApplicationServices.RemoveDevices();
            ((VXcpApplicationServices)h.Configurator.ApplicationServices).ImportDevice(file);

            VDevice imported = h.Data.DeviceList.Single();
            Assert.Equal("Engine", imported.Name);
            Assert.Equal(0x123u, imported.NetworkSettings.Can.RequestId);
            Assert.True(imported.GetActiveMeasurementGroup().SignalInstanceList.First(s => s.Name == "EngineSpeed").Enabled);
        }
    }

    /// <summary>
    /// A path with an ampersand, which XML text must escape, has to survive the string export and
    /// import unchanged.
    /// </summary>
    [Fact]
    public void SeedAndKeyPathWithAnAmpersandComesBackFromTheDeviceConfiguration()
    {
        using (var h = Open())
        {
            // The DLL never has to exist; only the path string is stored and compared.
            string dll = Path.Combine(h.Folder, "R&D", "SeedKey.dll");
            h.AddCanDevice().Data.SeedAndKeyDll = dll;

            // The whole device configuration is exported to a string and then imported back after
            // all devices are removed.
            string xml = h.Data.ExportData(ZenraRo.XCPConfigurator.Persistency.XcpCANwinVersion.eCurrentVersion);
            h.Configurator.ApplicationServices.RemoveDevices();
            h.Data.ImportData(xml, true);

            Assert.Equal(dll, h.Data.DeviceList.Single().Data.SeedAndKeyDll);
        }
    }

    [Fact]
    public void MeasurementGroupsFromTheToolbar()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            // The device node is focused first so the toolbar buttons act on that device.
            h.SelectDevice(device);

            h.Click("mBtnAddMeasurementGroup");
            Assert.Equal(2, device.MeasurementGroupList.Count);

            VMeasurementGroup second = device.MeasurementGroupList[1];
            second.Name = "Fast";
            // Setting Active on the second group clears it on the first, so exactly one group is
            // active afterwards.
            second.Active = true;
            Assert.Same(second, device.GetActiveMeasurementGroup());
            Assert.False(device.MeasurementGroupList[0].Active);

            // A duplicate takes the source's name with _Copy appended: Fast becomes Fast_Copy.
            VMeasurementGroup copy = device.DuplicateMeasurementGroup(second);
            Assert.Equal("Fast_Copy", copy.Name);
            Assert.True(device.RemoveMeasurementGroup(copy));
            // Removing second, which is the active group at this point, returns false and leaves
            // it in the list, so the count is still two.
            Assert.False(device.RemoveMeasurementGroup(second));
            Assert.Equal(2, device.MeasurementGroupList.Count);
        }
    }

    [Fact]
    public void RemoveGroupFromTheToolbarFocusesANodeAndShowsItsView()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            h.SelectDevice(device);
            h.Click("mBtnAddMeasurementGroup");
            // Add then remove: the test checks only that one group remains, and that the focus and
            // right panel fall back to the device.
            h.Click("mBtnRemoveMeasurementGroup");

            var tree = ((ZenraRo.XCPConfigurator.Views.SelectionView.VTreeControl)Reflect.Get(h.Main, "mTreeControl")).TreeList;
            Assert.Equal(1, device.MeasurementGroupList.Count);
            // Nodes[0] is the device node; the focus moves there after the group node goes away.
            Assert.Same(tree.Nodes[0], tree.FocusedNode);
            var panel = ((ZenraRo.XCPConfigurator.Views.CustomControls.SplitPanel.VSplitPanelControl)Reflect.Get(h.Main, "mSplitPanelControl")).PanelRight;
            // The control in the right panel must be the same view instance that the device view
            // manager holds for this device.
            Assert.Same(((VDeviceViewManager)Reflect.Get(h.Main, "mDeviceViewManager")).GetDeviceView(device), panel.Controls[0]);
        }
    }

    [Fact]
    public void RenameFromTheRightClickMenuOfAGroupRenamesTheGroup()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var tree = ((ZenraRo.XCPConfigurator.Views.SelectionView.VTreeControl)Reflect.Get(h.Main, "mTreeControl")).TreeList;
            DevExpress.XtraTreeList.Menu.TreeListMenu menu = null;
            // Capturing the menu and setting Allow to false keeps it from being displayed, while
            // its items stay available to invoke directly.
            tree.PopupMenuShowing += (s, e) => { menu = e.Menu; e.Allow = false; };
            // The click point is 5 pixels in from the row's left edge and halfway down, so the hit
            // test lands on the first group row.
            System.Drawing.Rectangle row = tree.Nodes[0].Nodes[0].TreeNode.Bounds;
            // OnMouseUp is protected, hence the reflective call; the right button is what raises
            // PopupMenuShowing.
            Reflect.Call(tree, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, row.X + 5, row.Y + row.Height / 2, 0));

            // The item is matched by its resource caption; Single fails if the menu has zero or
            // several rename entries.
            menu.Items.Cast<DevExpress.Utils.Menu.DXMenuItem>().Single(i => i.Caption == ZenraRo.XCPConfigurator.Properties.Resources.StrContextRenameMeasurementGroup).OnClick();
            tree.ActiveEditor.EditValue = "Fast";
            // CloseEditor commits the value typed into the active in-place editor.
            tree.CloseEditor();

            Assert.Equal("Fast", device.MeasurementGroupList[0].Name);
            // The device keeps its name, so the rename went to the group row that was clicked and
            // not to its parent.
            Assert.Equal("Engine", device.Name);
        }
    }

    [Fact]
    public void ActivateFromTheRightClickMenuOfAGroupShowsThatGroupBoldAlone()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var tree = ((ZenraRo.XCPConfigurator.Views.SelectionView.VTreeControl)Reflect.Get(h.Main, "mTreeControl")).TreeList;
            DevExpress.XtraTreeList.Menu.TreeListMenu menu = null;
            tree.PopupMenuShowing += (s, e) => { menu = e.Menu; e.Allow = false; };
            // Right-clicks the group row at the given child index under the first device, then
            // invokes the captured menu's item with that caption.
            Action<int, string> choose = (group, caption) =>
            {
                System.Drawing.Rectangle row = tree.Nodes[0].Nodes[group].TreeNode.Bounds;
                Reflect.Call(tree, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, row.X + 5, row.Y + row.Height / 2, 0));
                menu.Items.Cast<DevExpress.Utils.Menu.DXMenuItem>().Single(i => i.Caption == caption).OnClick();
            };

            // Duplicating group 0 creates the second child that the next step activates.
            choose(0, ZenraRo.XCPConfigurator.Properties.Resources.StrContextDuplicateMeasurementGroup);
            choose(1, ZenraRo.XCPConfigurator.Properties.Resources.StrContextActivateMeasurementGroup);
            // Refresh repaints the tree so the node fonts reflect the new active group.
            tree.Refresh();

            Assert.True(device.MeasurementGroupList[1].Active);
            // A null NodeFont counts as not bold through ?. and == true, so only the second group
            // is expected bold.
            Assert.Equal(new[] { false, true }, tree.Nodes[0].Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.TreeNode.NodeFont?.Bold == true));
        }
    }

    [Fact]
    public void MeasurementGroupExportedFromTheToolbarAsXcpgrpImportsBack()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            VMeasurementGroup group = device.GetActiveMeasurementGroup();
            VSignalInstance speed = group.SignalInstanceList.First(s => s.Name == "EngineSpeed");
            speed.Enabled = true;
            string file = Path.Combine(h.Folder, "group.xcpgrp");
            // Export acts on the focused group node; the file dialog is answered with the path
            // before the click opens it.
            h.SelectGroup(group);
            Dialogs.OnFileDialog(file);
            h.Click("mBtnExportMeasurementGroup");
            // Turning the signal off after the export makes the import's effect visible.
            speed.Enabled = false;

            // Import is started with the device node focused.
            h.SelectDevice(device);
            Dialogs.OnFileDialog(file);
            h.Click("mBtnImportMeasurementGroup");

            // The original group object is checked, so the import is expected to change that group
            // in place rather than only add a new one.
            Assert.True(group.SignalInstanceList.First(s => s.Name == "EngineSpeed").Enabled);
        }
    }

    /// <summary>
    /// The three cases run the same calls with only the file extension differing.
    /// </summary>
    [Theory]
    [InlineData(".cfg")]
    [InlineData(".lab")]
    [InlineData(".vsf")]
    public void ExportAndImportSignalList(string extension)
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            VMeasurementGroup group = device.GetActiveMeasurementGroup();
            VSignalInstance speed = group.SignalInstanceList.First(s => s.Name == "EngineSpeed");
            speed.Enabled = true;
            string file = Path.Combine(h.Folder, "signals" + extension);

            // Writes the active group with its whole signal list to the file.
            ZenraRo.XCPConfigurator.Persistency.VXcpPeristencyFactory.CreateExportFileWriter(file, device, group, group.SignalInstanceList).ExportMeasurementGroup();
            speed.Enabled = false;
            // Collects the names the reader cannot resolve; this test does not assert on it.
            var notFound = new System.Collections.Generic.List<string>();
            VMeasurementGroup imported = ZenraRo.XCPConfigurator.Persistency.VXcpPeristencyFactory.CreateImportFileReader(file, device).ImportMeasurementGroup(notFound);

            Assert.NotNull(imported);
            // The imported group is a separate object, checked by signal name and enabled state.
            Assert.Contains(imported.SignalInstanceList, s => s.Name == "EngineSpeed" && s.Enabled);
        }
    }

    [Fact]
    public void VsfEntriesWithNumberMemberAndIndexImportTheirSignals()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            string file = Path.Combine(h.Folder, "signals.vsf");
            // A comment line followed by one bracketed entry: the signal name and three more
            // semicolon-separated fields.
            File.WriteAllLines(file, new[] { "// Selection file", "[EngineSpeed;0;-1;3]" });
            var notFound = new System.Collections.Generic.List<string>();

            VMeasurementGroup imported = ZenraRo.XCPConfigurator.Persistency.VXcpPeristencyFactory.CreateImportFileReader(file, device).ImportMeasurementGroup(notFound);

            // An empty list means that the entry's name resolved to a device signal despite the
            // extra fields.
            Assert.Empty(notFound);
            Assert.Contains(imported.SignalInstanceList, s => s.Name == "EngineSpeed" && s.Enabled);
        }
    }

    [Fact]
    public void ConnectAndDisconnectDuringMeasurement()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            h.SelectDevice(device);
            var actions = new System.Collections.Generic.List<XcpSlaveRtActionEventArgs>();
            // Registered before the clicks so both runtime actions are recorded.
            h.Configurator.ApplicationServices.XcpSlaveRtAction += (sender, e) => actions.Add(e);

            // The connect button is clicked only while a measurement runs, between Begin and End.
            h.App.XcpMeasurement.Begin();
            h.Click("mBtnSlaveRtAction");
            // The first click only moves the device to Connecting; nothing answers the connect
            // here.
            Assert.Equal(VDevice.DeviceState.Connecting, device.State);
            // Marks the device as connected by hand, so the second click acts on a connected
            // device.
            device.SetState(EcuRtStatus.Connected);
            h.Click("mBtnSlaveRtAction");
            h.App.XcpMeasurement.End();

            // Two actions, one per click; the first carries the device's handle as its ECU handle.
            Assert.Equal(2, actions.Count);
            Assert.Equal(device.Handle.Value, actions[0].EcuHandle);
        }
    }

    [Fact]
    public void SignalGridConfiguresSignalsAndUploadsValues()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            VMeasurementGroup group = device.GetActiveMeasurementGroup();
            h.SelectGroup(group);
            var grid = (ZenraRo.XCPConfigurator.Views.SignalView.VSignalGridControl)Reflect.Get(h.Main, "mSignalGridControl");
            var presenters = (System.Collections.IList)((DevExpress.XtraGrid.GridControl)Reflect.Get(grid, "mGridControl")).DataSource;
            // One presenter per signal of the group, four in all.
            Assert.Equal(4, presenters.Count);

            var idle = presenters.Cast<ZenraRo.XCPConfigurator.Views.SignalView.VSignalPresenter>().First(p => p.GetSignalInstance().Name == "IdleSpeed");
            // Setting Enabled on the presenter passes through to the signal instance behind it.
            idle.Enabled = true;
            Assert.True(idle.GetSignalInstance().Enabled);

            var actions = new System.Collections.Generic.List<XcpSlaveRtActionEventArgs>();
            h.Configurator.ApplicationServices.XcpSlaveRtAction += (sender, e) => actions.Add(e);
            // The value is written to the system variable first, then the upload is raised for
            // that signal.
            idle.GetSignalInstance().SysVar.SetSysVarValue("900", false);
            ((VXcpApplicationServices)h.Configurator.ApplicationServices).RaiseXcpSlaveRtAction(idle.GetSignalInstance(), EcuRtAction.Upload);
            // The value written before the upload is still read back, and exactly one Upload
            // action is raised.
            Assert.Equal("900", idle.GetSignalInstance().SysVar.GetSysVarValue(false));
            Assert.Equal(EcuRtAction.Upload, actions.Single().Action);

            // These two calls are only exercised: the test passes if neither throws.
            grid.ToggleConfiguredSignalsFilter(true);
            grid.ToggleFindPanel();
        }
    }

    [Fact]
    public void UploadButtonOfAnUnfocusedSignalUploadsOnOneClick()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            h.SelectGroup(device.GetActiveMeasurementGroup());
            var grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(h.Main.SignalGridControl, "mGridControl");
            // The last presenter is the fourth row, the same row that the click below targets at
            // row index 3.
            var idle = ((System.Collections.IList)grid.DataSource).Cast<ZenraRo.XCPConfigurator.Views.SignalView.VSignalPresenter>().Last();
            idle.Enabled = true;
            // the start's host side takes the runtime devices at measurement start and answers the connect
            new XcpRuntime(h.App.XcpMeasurement, h.Configurator.ApplicationServices);
            // The click right after starting the measurement connects the device.
            h.App.XcpMeasurement.Begin();
            h.Click("mBtnSlaveRtAction");
            var actions = new System.Collections.Generic.List<XcpSlaveRtActionEventArgs>();
            // Registered after the connect click, so only the upload action is recorded and Single
            // holds.
            h.Configurator.ApplicationServices.XcpSlaveRtAction += (sender, e) => actions.Add(e);
            // Pumps pending window messages before the cell geometry is read and the click is
            // sent.
            Application.DoEvents();
            // The value column is found by matching its Tag against the private mColValue column
            // object.
            int column = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(h.Main.SignalGridControl, "mColValue")).Index;
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, 3, false);
            // the upload button is at the left of the value cell of the fourth row (IdleSpeed)
            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + cell.Height / 2, 0);
            // A down and up pair without a prior click on the row, so the row is still unfocused
            // when the button is hit.
            Reflect.Call(grid, "OnMouseDown", click);
            Reflect.Call(grid, "OnMouseUp", click);
            h.App.XcpMeasurement.End();

            Assert.Equal(EcuRtAction.Upload, actions.Single().Action);
            // The action's first signal entry must carry the clicked signal's database identifier.
            Assert.Equal(idle.GetSignalInstance().SignalDatabaseId, actions.Single().SignalList[0].SignalUniqueId);
        }
    }

    [Fact]
    public void HeaderClicksSortTheSignalGridAndTheSortIsSavedWithTheView()
    {
        using (var h = Open())
        {
            h.SelectGroup(h.AddCanDevice().GetActiveMeasurementGroup());
            var grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(h.Main.SignalGridControl, "mGridControl");
            // Joins the Address values of all rows in display order with single spaces, for any
            // grid passed in.
            Func<DevExpress.XtraGrid.GridControl, string> addresses = g => string.Join(" ", Enumerable.Range(0, ((DevExpress.XtraGrid.Views.Grid.GridView)g.MainView).RowCount)
                .Select(i => ((DevExpress.XtraGrid.Views.Grid.GridView)g.MainView).GetRowCellValue(i, "Address")));
            Action clickAddressHeader = () =>
            {
                // Row index -1 below asks for the header of the column whose field name is
                // Address.
                int column = grid.Columns.Cast<DataGridViewColumn>().Single(c => ((DevExpress.XtraGrid.Columns.GridColumn)c.Tag).FieldName == "Address").Index;
                System.Drawing.Rectangle header = grid.GetCellDisplayRectangle(column, -1, false);
                // Down, click and up are all sent at the header's centre.
                var click = new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0);
                Reflect.Call(grid, "OnMouseDown", click);
                Reflect.Call(grid, "OnMouseClick", click);
                Reflect.Call(grid, "OnMouseUp", click);
            };
            // Before any click the rows keep the order in which the signals were read: 0x1002
            // 0x1000 0x1003 0x2000.
            Assert.Equal("0x1002 0x1000 0x1003 0x2000", addresses(grid));

            clickAddressHeader();
            // The first header click sorts ascending.
            Assert.Equal("0x1000 0x1002 0x1003 0x2000", addresses(grid));
            clickAddressHeader();
            // The second click on the same header reverses it to descending.
            Assert.Equal("0x2000 0x1003 0x1002 0x1000", addresses(grid));

            // SaveAndLoad returns a different configurator instance, which needs its own callback
            // provider with feature mode 4.
            var loaded = HostStart.HostPart.SaveAndLoad(h.Configurator);
            loaded.XcpCallbackProvider = new XcpCallbackProvider { FeatureMode = 4 };
            var main = (VMainControl)loaded.Control;
            var tree = (ZenraRo.XCPConfigurator.Views.SelectionView.VTreeControl)Reflect.Get(main, "mTreeControl");
            // Focusing the first group node of the loaded tree makes the loaded signal grid show
            // that group's rows.
            tree.TreeList.FocusedNode = tree.TreeList.Nodes[0].Nodes[0];
            var loadedGrid = (DevExpress.XtraGrid.GridControl)Reflect.Get(main.SignalGridControl, "mGridControl");
            // The descending order saved with the view comes back in the loaded grid.
            Assert.Equal("0x2000 0x1003 0x1002 0x1000", addresses(loadedGrid));
        }
    }

    [Fact]
    public void ExpandedGroupWhoseNameHasASemicolonIsExpandedAgainAfterLoad()
    {
        using (var h = Open())
        {
            // The group name contains a semicolon; the expanded state must still be restored after
            // the load.
            h.AddCanDevice().GetActiveMeasurementGroup().Name = "Fast;Slow";
            var tree = (ZenraRo.XCPConfigurator.Views.SelectionView.VTreeControl)Reflect.Get(h.Main, "mTreeControl");
            // Nodes[0].Nodes[0] is the first group under the only device.
            tree.TreeList.Nodes[0].Nodes[0].Expanded = true;

            var loaded = HostStart.HostPart.SaveAndLoad(h.Configurator);
            loaded.XcpCallbackProvider = new XcpCallbackProvider { FeatureMode = 4 };
            var loadedTree = (ZenraRo.XCPConfigurator.Views.SelectionView.VTreeControl)Reflect.Get((VMainControl)loaded.Control, "mTreeControl");

            Assert.True(loadedTree.TreeList.Nodes[0].Nodes[0].Expanded);
        }
    }

    /// <summary>Selects the device and focuses the DaqConfiguration row of its property grid.</summary>
    private static DevExpress.XtraVerticalGrid.VGridControlBase FocusDaqConfigurationRow(XcpConfiguratorHarness h, VDevice device)
    {
        // Rows are searched among the children of all top-level rows; Single throws unless exactly
        // one has the field name DaqConfiguration.
        h.SelectDevice(device);
        // The cast holds for devices added over CAN, which are the only ones this helper is used
        // with.
        var view = (ZenraRo.XCPConfigurator.Views.DeviceView.VPropertyGridCAN)h.Main.DeviceViewManager.GetDeviceView(device);
        var grid = (DevExpress.XtraVerticalGrid.VGridControlBase)Reflect.Get(view, "mPropertyGrid");
        grid.FocusedRow = grid.Rows.SelectMany(r => r.ChildRows).Single(r => r.Properties.FieldName == "DaqConfiguration");
        return grid;
    }

    [Fact]
    public void DaqConfigurationDialogFromTheDevicesRowDrawsItsEventsAndKeepsItsEditsOnOk()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var grid = FocusDaqConfigurationRow(h, device);
            // The row's editor must be shown before its button can be clicked to open the dialog.
            grid.ShowEditor();
            Dialogs.OnDialog<ZenraRo.XCPConfigurator.Views.DeviceView.General.VDAQConfigurationDialogXCP>(dialog =>
            {
                // Refreshing the event grid makes it paint while the dialog is open.
                Reflect.Get<Control>(dialog, "mDaqEventGridControl").Refresh();
                // Choosing custom events is what turns UseA2LDaqEvents off once OK is clicked.
                Reflect.Get<RadioButton>(dialog, "mRadioBtnCustomEvents").Checked = true;
                Reflect.Get<Button>(dialog, "mBtnOk").PerformClick();
            });
            var editor = (DevExpress.XtraEditors.ButtonEdit)grid.ActiveEditor;
            // Button 0 of the row's button editor opens the DAQ dialog, answered by the handler
            // above.
            editor.PerformClick(editor.Properties.Buttons[0]);

            Assert.False(device.Data.DaqConfigurationSettings.UseA2LDaqEvents);
        }
    }

    [Fact]
    public void StaticDaqListsChosenInTheDialogShowInTheDevicesRowAndComeBackWhenReopened()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var grid = FocusDaqConfigurationRow(h, device);
            // -1 stays if the second dialog never opens, which fails the final assertion.
            int reopened = -1;
            Action openDialog = () =>
            {
                grid.ShowEditor();
                var editor = (DevExpress.XtraEditors.ButtonEdit)grid.ActiveEditor;
                editor.PerformClick(editor.Properties.Buttons[0]);
            };
            Dialogs.OnDialog<ZenraRo.XCPConfigurator.Views.DeviceView.General.VDAQConfigurationDialogXCP>(dialog =>
            {
                Reflect.Get<RadioButton>(dialog, "mRadioBtnCustomEvents").Checked = true;
                // Index 1 of the mode combo is the static choice named in the test.
                Reflect.Get<ComboBox>(dialog, "mComboBoxDynamicStatic").SelectedIndex = 1;
                Reflect.Get<Button>(dialog, "mBtnOk").PerformClick();
            });
            openDialog();
            // Reads the row's displayed value in column 1 after the first dialog closed with OK.
            object row = grid[1, grid.CurrentCell.RowIndex].FormattedValue;
            // The second opening only reads the mode index and cancels, so the settings are left
            // as they were.
            Dialogs.OnDialog<ZenraRo.XCPConfigurator.Views.DeviceView.General.VDAQConfigurationDialogXCP>(dialog =>
            {
                reopened = Reflect.Get<ComboBox>(dialog, "mComboBoxDynamicStatic").SelectedIndex;
                Reflect.Get<Button>(dialog, "mBtnCancel").PerformClick();
            });
            openDialog();

            Assert.Equal("StrDaqConfig Custom A2L", row);
            Assert.Equal(1, reopened);
        }
    }

    [Fact]
    public void DaqListModeComesFromTheA2LAndResetBringsItBack()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var grid = FocusDaqConfigurationRow(h, device);
            // -1 stays if the dialog never opens.
            int opened = -1;
            Dialogs.OnDialog<ZenraRo.XCPConfigurator.Views.DeviceView.General.VDAQConfigurationDialogXCP>(dialog =>
            {
                opened = Reflect.Get<ComboBox>(dialog, "mComboBoxDynamicStatic").SelectedIndex;
                // Picks index 2 before OK, so that Reset has something to undo.
                Reflect.Get<ComboBox>(dialog, "mComboBoxDynamicStatic").SelectedIndex = 2;
                Reflect.Get<Button>(dialog, "mBtnOk").PerformClick();
            });
            grid.ShowEditor();
            var editor = (DevExpress.XtraEditors.ButtonEdit)grid.ActiveEditor;
            editor.PerformClick(editor.Properties.Buttons[0]);
            // Reset on the focused device puts the DAQ settings back to what the A2L gives.
            h.Click("mBtnReset");

            // Engine.a2l's DAQ block says DYNAMIC: the dialog opens on Dynamic (index 0) and Reset goes back to it
            Assert.Equal(0, opened);
            Assert.True(device.Data.DaqConfigurationSettings.UseDaqListsDynamic);
            var view = (ZenraRo.XCPConfigurator.Views.DeviceView.VPropertyGridCAN)h.Main.DeviceViewManager.GetDeviceView(device);
            // The presenter's DAQ configuration reports itself at its default after the Reset.
            Assert.True(((ZenraRo.XCPConfigurator.Views.DeviceView.VPropertyGridPresenterCAN)view.Presenter).DaqConfiguration.IsDefault());
        }
    }

    [Fact]
    public void DaqConfigurationRowIsBoldWhileItsModeIsChangedAndPlainAfterReset()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            // A larger window keeps the DAQ row on screen, so its value cell is painted and the
            // draw handler records it.
            h.Window.ClientSize = new System.Drawing.Size(1000, 700);
            var grid = FocusDaqConfigurationRow(h, device);
            var bold = new System.Collections.Generic.List<bool>();
            // Records the font's bold flag each time the DaqConfiguration value cell is painted.
            grid.CustomDrawRowValueCell += (s, e) => { if (e.Row.Properties.FieldName == "DaqConfiguration") bold.Add(e.Appearance.Font.Bold); };
            Dialogs.OnDialog<ZenraRo.XCPConfigurator.Views.DeviceView.General.VDAQConfigurationDialogXCP>(dialog =>
            {
                Reflect.Get<ComboBox>(dialog, "mComboBoxDynamicStatic").SelectedIndex = 2;
                Reflect.Get<Button>(dialog, "mBtnOk").PerformClick();
            });
            grid.ShowEditor();
            var editor = (DevExpress.XtraEditors.ButtonEdit)grid.ActiveEditor;
            editor.PerformClick(editor.Properties.Buttons[0]);
            // Refresh forces a repaint, so the last recorded flag reflects the state after OK.
            grid.Refresh();
            bool changed = bold.Last();
            h.Click("mBtnReset");
            grid.Refresh();

            // Predefined differs from Engine.a2l's DYNAMIC: the row's value is drawn bold as modified until Reset
            Assert.True(changed);
            Assert.False(bold.Last());
        }
    }

    [Fact]
    public void ConnectionAttemptsTypedInTheDevicesRowAndReturnAreKept()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var grid = FocusDaqConfigurationRow(h, device);
            // The helper focuses the DaqConfiguration row; the focus then moves to the
            // ConnectionAttempts row under the same parents.
            grid.FocusedRow = grid.Rows.SelectMany(r => r.ChildRows).Single(r => r.Properties.FieldName == "ConnectionAttempts");
            grid.ShowEditor();
            grid.ActiveEditor.Text = "5";
            // Enter commits the typed text and closes the editor, which the null check below
            // confirms.
            grid.ActiveEditor.SendKey(new KeyEventArgs(Keys.Enter));

            // the presenter's converter takes the typed text through the grid's descriptor context
            Assert.Null(grid.ActiveEditor);
            Assert.Equal(5, device.Data.NumberOfConnects);
        }
    }

    [Fact]
    public void StandardRequestIdAbove7FFTypedInTheDevicesRowIsMarkedAsError()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var grid = FocusDaqConfigurationRow(h, device);
            // RequestID is focused the same way, by field name among the child rows.
            grid.FocusedRow = grid.Rows.SelectMany(r => r.ChildRows).Single(r => r.Properties.FieldName == "RequestID");
            grid.ShowEditor();
            // 0x7FF (2047) is the largest 11-bit standard CAN identifier, so 0x800 is the first
            // value past it.
            grid.ActiveEditor.Text = "0x800";
            grid.ActiveEditor.SendKey(new KeyEventArgs(Keys.Enter));

            // the grid's CellValueChanged lets the view mark a standard identifier above 0x7FF on the row's value cell
            Assert.Equal("StrExtendedIDError", grid[1, grid.CurrentCell.RowIndex].ErrorText);
        }
    }

    [Fact]
    public void CcpSignalIsMeasuredByDaqOnARasterOfItsA2L()
    {
        using (var h = Open())
        {
            // The Singleline option lets . span lines, and the lazy .*? stops at the first end
            // marker, so only the XCP IF_DATA block is replaced by a CCP block with two rasters
            // and a transport blob.
            File.WriteAllText(h.A2L, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(h.A2L), "/begin IF_DATA XCP.*?/end IF_DATA",
                "/begin IF_DATA ASAP1B_CCP /begin RASTER \"10ms\" \"10ms\" 0 4 1 /end RASTER /begin RASTER \"100ms\" \"100ms\" 1 5 1 /end RASTER " +
                "/begin TP_BLOB 0x201 0x202 0x600 0x601 1 1 /end TP_BLOB /end IF_DATA", System.Text.RegularExpressions.RegexOptions.Singleline));
            // The device is added as CCP over CAN, so it reads the rewritten block.
            h.Configurator.COMServices.AddDevice(h.A2L, XcpType.CcpOnCan);
            h.SelectGroup(h.Data.DeviceList.Single().GetActiveMeasurementGroup());
            var presenters = (System.Collections.IList)((DevExpress.XtraGrid.GridControl)Reflect.Get(h.Main.SignalGridControl, "mGridControl")).DataSource;
            var speed = presenters.Cast<ZenraRo.XCPConfigurator.Views.SignalView.VSignalPresenter>().First(p => p.GetSignalInstance().Name == "EngineSpeed");

            Assert.True(speed.IsDAQAllowed());
            // Choosing DAQ and then the raster name 100ms sets the signal's event cycle.
            speed.MeasurementMethod = ZenraRo.XCPConfigurator.Views.SignalView.VSignalGridControl.MeasurementMethodDAQItem;
            speed.MeasurementCycle = "100ms";
            // The cycle of the chosen raster, read back in milliseconds, is 100.
            Assert.Equal(100u, speed.GetSignalInstance().GetDaqEventCycleInMs());
        }
    }

    [Fact]
    public void UploadButtonOfAValueTableSignalUploadsOnceWhileItsListButtonListsTheValues()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            VSignalInstance gear = device.GetActiveMeasurementGroup().SignalInstanceList.First(s => s.Name == "Gear");
            gear.Enabled = true;
            h.SelectGroup(device.GetActiveMeasurementGroup());
            var actions = new System.Collections.Generic.List<XcpSlaveRtActionEventArgs>();
            h.Configurator.ApplicationServices.XcpSlaveRtAction += (sender, e) => actions.Add(e);
            h.App.XcpMeasurement.Begin();
            // The runtime device for this handle is marked connected after the measurement has
            // begun.
            h.Configurator.ApplicationServices.GetRuntimeDevice((int)device.Handle.Value).SetState(EcuRtStatus.Connected);
            var grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(h.Main.SignalGridControl, "mGridControl");
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            // Single throws unless exactly one row's presenter wraps the Gear instance.
            int gearRow = Enumerable.Range(0, view.RowCount).Single(i => ((ZenraRo.XCPConfigurator.Views.SignalView.VSignalPresenter)view.GetRow(i)).GetSignalInstance() == gear);
            view.FocusedRowHandle = gearRow;
            view.FocusedColumn = view.Columns.ColumnByFieldName("SysVarValue");
            // The editor is shown only to read where its buttons are laid out.
            view.ShowEditor();
            var editor = (DevExpress.XtraEditors.ComboBoxEdit)view.ActiveEditor;
            var info = (DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo)editor.ViewInfo;
            // Buttons from both sides go into one list and are picked by their Button.Index.
            var buttons = info.LeftButtons.Cast<DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs>().Concat(info.RightButtons).ToList();
            Func<int, System.Drawing.Point> at = index =>
            {
                System.Drawing.Rectangle bounds = buttons.Single(b => b.Button.Index == index).Bounds;
                // Button bounds are relative to the editor, so the editor's Left and Top are added
                // to get grid coordinates.
                return new System.Drawing.Point(editor.Left + bounds.X + bounds.Width / 2, editor.Top + bounds.Y + bounds.Height / 2);
            };
            // Index 1 is the upload button and index 0 the list button.
            System.Drawing.Point upload = at(1), list = at(0);
            view.HideEditor();
            // The focus moves to any other row: row 1 if Gear is row 0, else row 0, so the Gear
            // row is unfocused when clicked.
            view.FocusedRowHandle = gearRow == 0 ? 1 : 0;

            // one click on the upload button of the unfocused row uploads; one click on its list button lists
            Action<System.Drawing.Point> click = point =>
            {
                var e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
                Reflect.Call(grid, "OnMouseDown", e);
                Reflect.Call(grid, "OnMouseUp", e);
            };
            click(upload);
            // A snapshot taken right after the upload click, so the list click cannot add to it.
            var raised = actions.ToList();
            click(list);
            // Listing counts only if a popup list exists and the action count is still one; &&
            // skips the count check when there is no popup.
            bool listed = Reflect.Get(view.ActiveEditor, "mPopupList") != null && actions.Count == 1;
            h.App.XcpMeasurement.End();

            Assert.True(listed);
            Assert.Equal(EcuRtAction.Upload, raised.Single().Action);
            Assert.Equal(gear.SignalDatabaseId, raised.Single().SignalList.Single().SignalUniqueId);
        }
    }

    [Fact]
    public void SystemVariablesFollowTheA2LTypesAndValueTables()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var gear = device.GetActiveMeasurementGroup().SignalInstanceList.First(s => s.Name == "Gear").SysVar;
            var temp = device.GetActiveMeasurementGroup().SignalInstanceList.First(s => s.Name == "CoolantTemp").SysVar;

            // The handle joins XCP, the device name and the signal name with ::.
            Assert.Equal("XCP::Engine::Gear", gear.SVHandle);
            // Entry 1 of Gear's value table reads First.
            Assert.Equal("First", gear.SysVarValueTable[1]);
            gear.SetSysVarValue("Second", false);
            Assert.Equal("Second", gear.GetSysVarValue(false));
            // CoolantTemp is signed; the float test shows it is declared SBYTE in the A2L copy.
            Assert.True(temp.IsSigned);
            temp.SetSysVarValue("-20", false);
            // 200 lies outside the SBYTE range of -128 to 127, so the value stays -20.
            temp.SetSysVarValue("200", false);
            Assert.Equal("-20", temp.GetSysVarValue(false));
        }
    }

    [Fact]
    public void FloatSignalsGetADoubleSystemVariableStartingAtZero()
    {
        using (var h = Open())
        {
            // The replacement turns CoolantTemp's SBYTE type into a 32-bit float before the device
            // is added.
            File.WriteAllText(h.A2L, File.ReadAllText(h.A2L).Replace("SBYTE NO_COMPU_METHOD", "FLOAT32_IEEE NO_COMPU_METHOD"));
            VDevice device = h.AddCanDevice();

            var temp = device.GetActiveMeasurementGroup().SignalInstanceList.First(s => s.Name == "CoolantTemp").SysVar;

            // Formatting with F6 in the current culture gives the expected text, so the test does
            // not depend on the decimal separator.
            Assert.Equal(0.0.ToString("F6"), temp.GetSysVarValue(false));
        }
    }

    [Fact]
    public void A2LViewerAndHelpGoToTheHost()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            h.SelectDevice(device);
            // The A2L view button goes through the callback provider, which records the opened
            // file path.
            h.Click("mBtnViewA2L");
            Assert.Equal(h.A2L, h.Callbacks.OpenedA2LFiles.Single());
            // ShowHelp is private and is called through reflection; it records one help topic on
            // the application.
            Reflect.Call(h.Main, "ShowHelp");
            Assert.Single(h.App.HelpTopics);
        }
    }

    [Fact]
    public void WithoutFeatureActivationTheWindowStaysLocked()
    {
        // No harness is used: the provider has no feature mode and no form is shown, so the
        // configurator is disposed by hand.
        var app = new XcpApplication();
        var configurator = new VXcpConfigurator(app);
        configurator.XcpCallbackProvider = new XcpCallbackProvider();
        Assert.False(configurator.Control.Enabled);
        configurator.Dispose();
    }

    [Fact]
    public void DeviceSettingsViewResetAndReplaceA2L()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var views = h.Main.DeviceViewManager;
            var view = (ZenraRo.XCPConfigurator.Views.DeviceView.VPropertyGridCAN)views.GetDeviceView(device);
            Assert.NotNull(view);
            // The presenter shows the request identifier in hexadecimal form.
            Assert.Equal("0x7E0", ((ZenraRo.XCPConfigurator.Views.DeviceView.VPropertyGridPresenterCAN)view.Presenter).RequestID.ToString());

            // Changing the identifier gives Reset something to restore.
            device.NetworkSettings.Can.RequestId = 0x555;
            h.SelectDevice(device);
            h.Click("mBtnReset");
            // Reset brings back the A2L value 0x7E0.
            Assert.Equal(0x7E0u, device.NetworkSettings.Can.RequestId);

            string other = Path.Combine(h.Folder, "Engine2.a2l");
            // A second A2L in the same folder, with IdleSpeed renamed, so the rebuilt signal list
            // can be told apart.
            File.WriteAllText(other, File.ReadAllText(h.A2L).Replace("IdleSpeed", "IdleTarget"));
            ((VXcpApplicationServices)h.Configurator.ApplicationServices).ReplaceDatabase(device, other);
            // The device now refers to the new file, and its active group lists the renamed
            // signal.
            Assert.Equal(other, device.Database.AbsoluteFileName);
            Assert.Contains(device.GetActiveMeasurementGroup().SignalInstanceList, s => s.Name == "IdleTarget");
        }
    }

    [Fact]
    public void ResetTurnsSeedAndKeyOffForCalibrationToo()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            var view = (ZenraRo.XCPConfigurator.Views.DeviceView.VPropertyGridCAN)h.Main.DeviceViewManager.GetDeviceView(device);
            ((ZenraRo.XCPConfigurator.Views.DeviceView.VPropertyGridPresenterCAN)view.Presenter).UseSeedAndKey = true;
            // Seed and key is turned on through the presenter before the device is focused and
            // Reset is clicked.
            h.SelectDevice(device);
            h.Click("mBtnReset");

            Assert.False(device.Data.SeedAndKeyActive);
            // Reset clears the calibration flag as well as the measurement one.
            Assert.False(device.Data.SeedAndKeyCalibrationActive);
        }
    }

    [Fact]
    public void ResetBringsANumericalExtendedSettingBackToItsDefault()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            // The third argument, 50, is the default that Reset returns to after the value is set
            // to 80.
            var numerical = new ZenraRo.XCPConfigurator.Model.VXcpExtSettingsNumerical("MaxBusLoad", "Bus load limit", 50);
            device.Data.ExtendedSettings.Add(numerical);
            numerical.Value = 80;
            h.SelectDevice(device);
            h.Click("mBtnReset");

            Assert.Equal(50, numerical.Value);
        }
    }

    [Fact]
    public void SaveAndLoadWithTheHostConfiguration()
    {
        using (var h = Open())
        {
            // The edited identifier has to survive saving and loading with the host configuration.
            h.AddCanDevice().NetworkSettings.Can.RequestId = 0x321;
            var loaded = HostStart.HostPart.SaveAndLoad(h.Configurator);
            loaded.XcpCallbackProvider = new XcpCallbackProvider { FeatureMode = 4 };
            // The loaded configurator's own data manager, not the harness's, is checked.
            var data = (VDataManager)Reflect.Get(loaded, "mDataManager");
            Assert.Equal(0x321u, data.DeviceList.Single().NetworkSettings.Can.RequestId);
        }
    }

    [Fact]
    public void ImportDeviceSettingsFromIniFile()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            // The ini file is read in place from the Data folder next to the assembly and is not
            // copied.
            string ini = Path.Combine(Path.GetDirectoryName(typeof(XcpConfiguratorHarness).Assembly.Location), "Data", "settings.ini");

            // Overwrites the device's CAN request and response identifiers and its max DLC flag
            // with the file's values.
            new ZenraRo.XCPConfigurator.Persistency.VCANapeReader(ini).ImportTo(device);

            Assert.Equal(0x600u, device.NetworkSettings.Can.RequestId);
            Assert.Equal(0x601u, device.NetworkSettings.Can.ResponseId);
            Assert.True(device.NetworkSettings.Can.UseMaxDlc);
        }
    }

    [Fact]
    public void ComApiAddsDevicesAndGroups()
    {
        using (var h = Open())
        {
            IConfigurationDevice device = h.Configurator.COMServices.AddDevice(h.A2L, XcpType.XcpOnCan);
            // The device returned by AddDevice is the same object as the single entry in the COM
            // device list.
            Assert.Same(device, h.Configurator.COMServices.ConfigurationDeviceList.Single());

            // The new group comes in addition to the default one, making two.
            IConfigurationMeasurementGroup group = device.AddMeasurementGroup();
            Assert.Equal(2, device.GetMeasurementGroups().Count);
            // The database identifier of EngineSpeed is looked up by name among the device's
            // database signals.
            uint speedId = h.Data.DeviceList.Single().DatabaseSignalList.Values.First(s => s.Name == "EngineSpeed").SignalDatabaseId;
            // The new group returns a signal for that identifier carrying the same identifier.
            Assert.Equal(speedId, group.GetSignal(speedId).SignalDatabaseId);
            // One device from one A2L file registers a single database.
            Assert.Single(h.Configurator.ApplicationServices.DatabaseList);
        }
    }

    [Fact]
    public void SignalsAreDraggedOutAsSystemVariables()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            h.SelectGroup(device.GetActiveMeasurementGroup());
            var grid = (ZenraRo.XCPConfigurator.Views.SignalView.VSignalGridControl)Reflect.Get(h.Main, "mSignalGridControl");
            var presenters = (System.Collections.IList)((DevExpress.XtraGrid.GridControl)Reflect.Get(grid, "mGridControl")).DataSource;
            var gear = presenters.Cast<ZenraRo.XCPConfigurator.Views.SignalView.VSignalPresenter>().First(p => p.GetSignalInstance().Name == "Gear");

            // The private method is called with the Gear presenter, as it would be when the signal
            // is dragged out of the grid.
            var item = (JaldaNex.SymbolSelectionItem)Reflect.Call(grid, "CreateSymbolSelectionItem", gear);

            Assert.Equal(JaldaNex.SymbolItemType.BusVariable, item.ItemType);
        }
    }
}
