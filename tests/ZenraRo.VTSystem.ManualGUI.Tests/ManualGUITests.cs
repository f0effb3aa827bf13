using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using HostStart.Lin;
using HostStart.VTSystem035;
using Xunit;
using ZenraRo.VTSystem;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources;
using ZenraRo.VTSystem.ManualGUI.Sources.Controllers;
using ZenraRo.VTSystem.ManualGUI.Sources.Controllers.LogicalView;
using ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Filtering;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.DocGen;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

/// <summary>
/// The manual GUI as the host stand-in opens it (Part035): application object, rack variables,
/// function calls, channel states and the small rack.
/// </summary>
public class ManualGUITests
{
    private sealed class Harness : IDisposable
    {
        public readonly HostApplication App = new HostApplication();
        public readonly VtsSysvars035 Sysvars = new VtsSysvars035();
        public readonly VtsConfig035 Config;
        public readonly VtsFunctions035 Functions;
        public readonly CANoeInterface Component;
        public readonly Form Window = new Form { Width = 1200, Height = 800 };

        public Harness()
        {
            Component = new CANoeInterface(App);
            Config = VtsConfig035.CreateSmallRack(Sysvars);
            Functions = new VtsFunctions035(Sysvars);
            // The channel states are handed Component.UpdateChannelState and a callback that
            // pushes Config to the component again.
            var states = new VtsChannelStates035(Config, Sysvars, Component.UpdateChannelState, () => Component.UpdateVtsConfig(Config));
            Component.Initialize(Functions, states, Sysvars);
            // The configuration is pushed only after Initialize has given the component its
            // functions, states and system variables.
            Component.UpdateVtsConfig(Config);
            Control control = Component.Control;
            control.Dock = DockStyle.Fill;
            Window.Controls.Add(control);
            Window.Show();
            // One DoEvents lets the newly shown window handle its pending layout and paint
            // messages before a test looks at it.
            Application.DoEvents();
        }

        /// <summary>
        /// These properties read private fields through Reflect.Get on every access, so nothing is
        /// cached in the harness and each read returns the controller held at that moment.
        /// </summary>
        public MainController Main
        {
            get { return (MainController)Reflect.Get(Component.Control, "mMainController"); }
        }

        public TreeViewController Tree
        {
            get { return (TreeViewController)Reflect.Get(Main, "mTreeViewController"); }
        }

        public TreeList TreeList
        {
            get { return (TreeList)Reflect.Get(Tree, "mTreeView"); }
        }

        public LogicalCanvasController Schematic
        {
            get { return ((LogicalViewController)Reflect.Get(Main, "mLogicalViewController")).CanvasController; }
        }

        /// <summary>
        /// Clicks the node of the given name in the rack tree.
        /// </summary>
        public void Select(string name)
        {
            // First throws if no node in the tree carries the name, so a misspelt name fails the
            // test at once; DoEvents then lets the views follow the new focus.
            TreeList.FocusedNode = AllNodes(TreeList.Nodes).First(n => ((ITreeListItem)TreeList.GetDataRecordByNode(n)).Name == name);
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Clearing the controls first takes the component's control out of the form, so
            // closing the form does not dispose it and Component.Dispose is left to release it.
            Window.Controls.Clear();
            Window.Close();
            Component.Dispose();
        }
    }

    /// <summary>
    /// Walks every level of the tree depth first, yielding each node before its children.
    /// </summary>
    private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
    {
        foreach (TreeListNode node in nodes)
        {
            yield return node;
            foreach (TreeListNode child in AllNodes(node.Nodes))
            {
                yield return child;
            }
        }
    }

    /// <summary>
    /// Does the same lookup as Harness.Select but returns the node without focusing it, and throws
    /// if the name is missing.
    /// </summary>
    private static TreeListNode Node(Harness h, string name)
    {
        return AllNodes(h.TreeList.Nodes).First(n => ((ITreeListItem)h.TreeList.GetDataRecordByNode(n)).Name == name);
    }

    /// <summary>
    /// A pre-order depth-first search: each child is tested, then its own descendants, before the
    /// next sibling. It returns the first control of type T, or null when nothing matches.
    /// </summary>
    private static T Find<T>(Control parent) where T : Control
    {
        foreach (Control child in parent.Controls)
        {
            if (child is T found)
            {
                return found;
            }
            T inner = Find<T>(child);
            if (inner != null)
            {
                return inner;
            }
        }
        return null;
    }

    [Fact]
    public void RackTree_ShowsModulesAndChannelsOfTheConfiguration()
    {
        using (var h = new Harness())
        {
            // Channels appear as child nodes of their module: four under M1_VT1004 and sixteen
            // under M2_VT2516.
            Assert.Equal(4, Node(h, "M1_VT1004").Nodes.Count);
            Assert.Equal(16, Node(h, "M2_VT2516").Nodes.Count);
        }
    }

    [Fact]
    public void RackTree_FilterShowsMatchingChannelsAndTheirModules()
    {
        using (var h = new Harness())
        {
            TreeFilter filter = Find<TreeFilter>(h.Component.Control);
            // Typing Ch3 must keep the matching channel and its parent module visible, so the
            // match stays reachable, and must hide a non-matching sibling; ClearFilter shows that
            // sibling again.
            Find<TextBox>(filter).Text = "Ch3";
            Assert.True(Node(h, "M1_Ch3").Visible);
            Assert.True(Node(h, "M1_VT1004").Visible);
            Assert.False(Node(h, "M1_Ch1").Visible);

            filter.ClearFilter();
            Assert.True(Node(h, "M1_Ch1").Visible);
        }
    }

    [Fact]
    public void RackTree_SelectingAModuleShowsItsSchematic()
    {
        using (var h = new Harness())
        {
            h.Select("M1_VT1004");
            // Selection must reach the tree controller's selected name and load the module
            // schematic, which is checked through one of its relay drawables.
            Assert.Equal("M1_VT1004", h.Tree.GetSelectedObjectName());
            Assert.NotNull(h.Schematic.GetDrawableChildByName("RelaySwapBusBar1A"));
        }
    }

    [Fact]
    public void Schematic_SwitchingARelayOfflineChangesTheModuleState()
    {
        using (var h = new Harness())
        {
            h.Select("M1_VT1004");
            var relay = (IMultistateSwitch)h.Schematic.GetDrawableChildByName("RelaySwapBusBar1A");
            // With no measurement started, the switch is set offline; both the module state in
            // ChannelStateManager and the drawable's own State must show it on.
            h.Schematic.SetSwitchState(relay, 1);

            var state = (IVT1004ModuleState)ChannelStateManager.Instance.GetChannelState("M1_VT1004");
            Assert.True(state.RelaySwapBusBar1A);
            Assert.Equal(1, relay.State);
        }
    }

    [Fact]
    public void StartState_SaveFromTheTreeMenuStoresItWithTheHostChannel()
    {
        using (var h = new Harness())
        {
            h.Select("M1_VT1004");
            h.Schematic.SetSwitchState((IMultistateSwitch)h.Schematic.GetDrawableChildByName("RelaySwapBusBar2B"), 1);

            // The node context menu is reached through the tree controller's private field and its
            // Save item is clicked directly. The host channel must then have been saved at least
            // once, and its StartState must carry the relay switched just before.
            var menu = (TreeViewNodeContextMenu)Reflect.Get(h.Tree, "mContextMenuNode");
            ((ToolStripItem)Reflect.Get(menu, "mItemSave")).PerformClick();

            VtsChannel035 module = h.Config.FindChannel("M1_VT1004");
            Assert.True(module.SaveCount > 0);
            Assert.True(((IVT1004ModuleState)module.StartState).RelaySwapBusBar2B);
        }
    }

    [Fact]
    public void CodeGen_RecordsASwitchedRelay()
    {
        using (var h = new Harness())
        {
            // The code generation panel is expanded before any action, because the test expects
            // the actions made while it is open to appear in txtCode.
            h.Main.CodeGenExpandedChanged(true);
            h.Select("M1_VT1004");
            h.Schematic.SetSwitchState((IMultistateSwitch)h.Schematic.GetDrawableChildByName("RelaySwapBusBar1B"), 1);
            Application.DoEvents();

            var code = (Control)Reflect.Get(h.Component.Control, "txtCode");
            Assert.Contains("RelaySwapBusBar1B", code.Text);
        }
    }

    [Fact]
    public void CodeGen_RecordsAThresholdWithADecimalPointOnACommaLocale()
    {
        // The thread culture is switched to German, whose decimal separator is a comma, and
        // restored in finally so that later tests on the thread keep the original culture. The
        // generated code must still write 2.5 with a point.
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            using (var h = new Harness())
            {
                h.Main.CodeGenExpandedChanged(true);
                h.Select("M2_VT2516");
                var list = (ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUIListView)Reflect.Get(h.Component.Control, "lvSideBar");
                // The first sidebar row whose second column embeds an MGUITextBox is the one
                // edited; First throws if the list has no such row.
                int index = Enumerable.Range(0, list.Items.Count).First(i => list.GetEmbeddedControl(1, i) is ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUITextBox);
                ((LogicalViewController)Reflect.Get(h.Main, "mLogicalViewController")).SidebarController.SetSidebarValue(index, "2.5");
                Application.DoEvents();

                Assert.Contains("Threshold1To8 = 2.5;", ((Control)Reflect.Get(h.Component.Control, "txtCode")).Text);
            }
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void DocGen_TextAndCsvDocumentationOfTheSystemAreWritten()
    {
        // The dialog is built from the channel state singleton and the main controller, and the
        // whole system info, not a module, is selected.
        using (var h = new Harness())
        using (var dialog = new DocGenDialog(ChannelStateManager.Instance, h.Main))
        {
            IVTInfo system = CANoeBasedDatabase.Instance.GetVTSystemInfo();
            dialog.SetSelectedObject(system, ViewType.Front);
            // The listing and CSV generators are found by type, so the test does not depend on
            // their order in Generators.
            foreach (int index in new[] { dialog.Generators.ToList().FindIndex(g => g is DocGenListing), dialog.Generators.ToList().FindIndex(g => g is DocGenCSV) })
            {
                dialog.SelectedIndex = index;
                // Each file name carries the generator's index and its own extension. The file is
                // deleted first so that one left by an earlier run cannot satisfy the content
                // check.
                string file = Path.Combine(Path.GetTempPath(), "035doc" + index + "." + dialog.SelectedGenerator.FileExtension);
                File.Delete(file);
                Assert.True(dialog.Generate(file));
                Assert.Contains("M1_VT1004", File.ReadAllText(file));
            }
        }
    }

    [Fact]
    public void Layout_SavedWithTheConfigurationIsRestored()
    {
        using (var h = new Harness())
        {
            // NavigationAreaSize is set to 321 on the live settings, then the component writes its
            // state into a SerializationInfo as ISerializable does.
            var settings = (GuiSettingsProvider)Reflect.Get(h.Component.Control, "mGuiSettings");
            settings.NavigationAreaSize = 321;
            var info = new SerializationInfo(typeof(CANoeInterface), new FormatterConverter());
            h.Component.GetObjectData(info, new StreamingContext());

            // The non-public constructor taking SerializationInfo and StreamingContext is the
            // ISerializable deserialization constructor. Calling it through reflection rebuilds a
            // component from the saved data, and its settings must hold 321 again.
            var restored = (CANoeInterface)Activator.CreateInstance(typeof(CANoeInterface), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { info, new StreamingContext() }, null);
            var restoredSettings = (GuiSettingsProvider)Reflect.Get(restored.Control, "mGuiSettings");
            Assert.Equal(321, restoredSettings.NavigationAreaSize);
        }
    }

    [Fact]
    public void Help_RequestOpensTheHostHelp()
    {
        using (var h = new Harness())
        {
            h.Main.OnHelpRequested(true);
            Assert.NotNull(h.App.LastHelpId);
        }
    }
    /// <summary>
    /// Walks a drawable's Children property, read through reflection, recursively, yielding each
    /// child before its descendants.
    /// </summary>
    private static IEnumerable<object> Children(object drawable)
    {
        foreach (object child in (System.Collections.IEnumerable)Reflect.Get(drawable, "Children"))
        {
            yield return child;
            foreach (object inner in Children(child))
            {
                yield return inner;
            }
        }
    }

    [Fact]
    public void PhysicalView_SwitchesSidesZoomsAndEditsALabel()
    {
        using (var h = new Harness())
        {
            h.Select("M1_VT1004");
            var physical = (ZenraRo.VTSystem.ManualGUI.Sources.Controllers.PhysicalView.PhysicalViewController)Reflect.Get(h.Main, "mPhysicalViewController");
            // The view goes to the back, is zoomed in, and returns to the front before the label
            // is looked up, so the edit runs on a front view that has been through these changes.
            physical.SetViewType(ViewType.Back);
            physical.ZoomIn();
            physical.SetViewType(ViewType.Front);

            object canvas = Reflect.Get(physical, "CanvasController");
            // The first VTSLabel anywhere under the canvas's main drawable is the one edited.
            var label = Children(Reflect.Get(canvas, "MainDrawable")).OfType<ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects.VTSLabel>().First();
            var editor = (LabelEditor)Reflect.Get(canvas, "LabelEditor");
            // The editor pops up at (10, 10) for that label, and its first child control holds the
            // text. Commit must store the text in LabelDatabase under the label's name and hide
            // the editor.
            editor.Popup(new System.Drawing.Point(10, 10), label);
            editor.Controls[0].Text = "ECU pin 1";
            editor.Commit();

            Assert.Equal("ECU pin 1", LabelDatabase.Instance.GetLabelDescription(label.Name));
            Assert.False(physical.IsLabelEditorVisible);
        }
    }

    [Fact]
    public void Sidebar_ThresholdOfAModuleIsSetOffline()
    {
        using (var h = new Harness())
        {
            h.Select("M2_VT2516");
            var sidebar = ((LogicalViewController)Reflect.Get(h.Main, "mLogicalViewController")).SidebarController;
            var list = (ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUIListView)Reflect.Get(h.Component.Control, "lvSideBar");
            int index = Enumerable.Range(0, list.Items.Count).First(i => list.GetEmbeddedControl(1, i) is ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUITextBox);
            // Setting 5 in the threshold row must leave 5.0 as Threshold1To8 in the module's
            // channel state; the list takes focus and messages are pumped before the state is
            // read.
            sidebar.SetSidebarValue(index, "5");
            list.Focus();
            Application.DoEvents();

            var state = (IVT2516ModuleState)ChannelStateManager.Instance.GetChannelState("M2_VT2516");
            Assert.Equal(5.0, state.Threshold1To8);
        }
    }

    [Fact]
    public void Sidebar_ValueWithTheHectoPrefixIsAHundredTimesTheNumber()
    {
        double value;
        // The h prefix scales by a hundred: 0.05 × 100 gives 5.0, compared to nine decimals
        // because the product is a floating-point result.
        Assert.True(new ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUITextBox("V").TryParseDouble("0.05hV", out value));
        Assert.Equal(5.0, value, 9);
    }

    [Fact]
    public void Sidebar_WaveformLinkClickedLoadsTheChosenFileOffline()
    {
        using (var h = new Harness())
        {
            // The waveform file is written next to the test binaries and given to
            // Dialogs.OnFileDialog as the answer for the file dialog the link opens.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "035_waveform.txt");
            File.WriteAllText(file, "0101");
            h.Select("M2_Ch1");
            var list = (ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUIListView)Reflect.Get(h.Component.Control, "lvSideBar");
            // The link of the VT2516WFBitstream row is found through that row's index in the list.
            var link = (LinkLabel)list.GetEmbeddedControl(1, list.Items.Cast<ListViewItem>().First(i => i.Text == "VT2516WFBitstream").Index);
            Dialogs.OnFileDialog(file);
            // the mouse is pressed and let go along the link's row until the link takes the click
            for (int x = 1; x < link.Width && link.Text != "035_waveform.txt"; x += 4)
            {
                var e = new MouseEventArgs(MouseButtons.Left, 1, x, link.Height / 2, 0);
                Reflect.Call(link, "OnMouseDown", e);
                Reflect.Call(link, "OnMouseUp", e);
                Application.DoEvents();
            }
            // The file is deleted before the check, so it is removed whether or not the link took
            // the click; the link must then show the chosen file's name without its folder.
            File.Delete(file);

            Assert.Equal("035_waveform.txt", link.Text);
        }
    }

    /// <summary>
    /// These Xlib calls are used by WindowAt to find which X window lies under a screen point.
    /// </summary>
    [DllImport("libX11")]
    private static extern IntPtr XOpenDisplay(IntPtr name);

    [DllImport("libX11")]
    private static extern int XCloseDisplay(IntPtr display);

    [DllImport("libX11")]
    private static extern IntPtr XDefaultRootWindow(IntPtr display);

    [DllImport("libX11")]
    private static extern bool XTranslateCoordinates(IntPtr display, IntPtr from, IntPtr to, int x, int y, out int toX, out int toY, out IntPtr child);

    /// <summary>
    /// The innermost X window shown at the screen point, the one a click there goes to.
    /// </summary>
    private static IntPtr WindowAt(System.Drawing.Point point)
    {
        // A null display name opens the display named by the DISPLAY environment variable.
        IntPtr display = XOpenDisplay(IntPtr.Zero);
        IntPtr root = XDefaultRootWindow(display);
        IntPtr window = root;
        IntPtr child;
        // Each pass translates the root-relative point into the current window and gets back the
        // child window that contains it. The walk descends until there is no child, leaving the
        // innermost window.
        while (XTranslateCoordinates(display, root, window, point.X, point.Y, out _, out _, out child) && child != IntPtr.Zero)
        {
            window = child;
        }
        XCloseDisplay(display);
        return window;
    }

    [Fact]
    public void Sidebar_LinkOfTheModuleShownFirstTakesTheClick()
    {
        using (var h = new Harness())
        {
            // the sidebar of the module chosen at the start is filled before the window shows
            var list = (ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUIListView)Reflect.Get(h.Component.Control, "lvSideBar");
            // Takes the first link label embedded in the sidebar's second column.
            Control link = Enumerable.Range(0, list.Items.Count).Select(i => list.GetEmbeddedControl(1, i)).OfType<LinkLabel>().First();
            // Control.FromHandle maps the X window under the link's centre back to a control; the
            // test passes only if that control is the link itself and not something covering it.
            Assert.Same(link, Control.FromHandle(WindowAt(link.PointToScreen(new System.Drawing.Point(link.Width / 2, link.Height / 2)))));
        }
    }

    [Fact]
    public void TriggerDialog_ListsTheTriggersOfTheModule()
    {
        using (var h = new Harness())
        {
            var state = (IVT1004ModuleState)ChannelStateManager.Instance.GetChannelState("M1_VT1004");
            using (var dialog = new TriggerDialog(state.Triggers))
            {
                Assert.Equal(state.Triggers.Count, dialog.DisplayTriggers.Count);
            }
        }
    }

    [Fact]
    public void TriggerDialog_FromTheSidebarListsTheTriggersAndTakesAChannel()
    {
        using (var h = new Harness())
        {
            var list = (ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUIListView)Reflect.Get(h.Component.Control, "lvSideBar");
            var link = Enumerable.Range(0, list.Items.Count).Select(i => list.GetEmbeddedControl(1, i)).OfType<ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUILinkLabel>().First();
            // rows and onTop are filled inside the dialog callback, and they are checked only
            // after the modal dialog has closed and PerformClick has returned.
            int rows = -1;
            bool onTop = false;
            // The callback is registered before the link click opens the dialog.
            Dialogs.OnDialog<TriggerDialog>(dialog =>
            {
                var grid = (DataGridView)Reflect.Get(dialog, "mGridControl");
                rows = grid.Rows.Count;
                // Row 1 is made current, so the channel chosen next applies to the second trigger;
                // the combo box is checked for being the window under its own centre before it is
                // used.
                grid.CurrentCell = grid[0, 1];
                var channel = (ComboBox)Reflect.Get(dialog, "mCbxChannel");
                onTop = Control.FromHandle(WindowAt(channel.PointToScreen(new System.Drawing.Point(channel.Width / 2, channel.Height / 2)))) == channel;
                channel.SelectedIndex = 3;
                ((Button)Reflect.Get(dialog, "mBtnOK")).PerformClick();
            });
            link.PerformClick();

            var state = (IVT1004ModuleState)ChannelStateManager.Instance.GetChannelState("M1_VT1004");
            Assert.Equal(state.Triggers.Count, rows);
            Assert.True(onTop);
            // The value is 3u because SourceChannel is unsigned.
            Assert.Equal(3u, state.Triggers[1].SourceChannel);
        }
    }

    [Fact]
    public void TriggerDialog_SortedListShowsAndSetsTheClickedTrigger()
    {
        using (var h = new Harness())
        {
            var state = (IVT1004ModuleState)ChannelStateManager.Instance.GetChannelState("M1_VT1004");
            using (var dialog = new TriggerDialog(state.Triggers))
            {
                dialog.Show();
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(dialog, "mGridView");
                // With the first column sorted descending, row handles no longer follow list
                // order, so the focused row is found by the trigger's name rather than by
                // position.
                view.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).First(r => ((TriggerDialog.DisplayTrigger)view.GetRow(r)).Name == "Trigger 7");
                ((ComboBox)Reflect.Get(dialog, "mCbxChannel")).SelectedIndex = 3;

                // Both the name label and the channel change have to land on Trigger 7, not on the
                // trigger that held that position before sorting.
                Assert.Equal("Trigger 7", ((Label)Reflect.Get(dialog, "mLblTriggerName")).Text);
                Assert.Equal(3u, dialog.DisplayTriggers.Single(t => t.Name == "Trigger 7").SourceChannel);
            }
        }
    }

    [Fact]
    public void Sidebar_RowControlsScrolledOutAndBackTakeTheClick()
    {
        using (var h = new Harness())
        {
            // The window is shrunk to 480 pixels before M2_Ch1 is selected, which leaves the
            // sidebar less room.
            h.Window.Height = 480;
            h.Select("M2_Ch1");
            var list = (ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUIListView)Reflect.Get(h.Component.Control, "lvSideBar");
            // the list's scroll bar is dragged to its end and back
            var scrollBar = (ScrollBar)Reflect.Get(list, "v_scroll");
            // Maximum - LargeChange + 1 is the highest value a dragged scroll bar reaches; with
            // Maximum 100 and LargeChange 20 it is 81.
            scrollBar.Value = scrollBar.Maximum - scrollBar.LargeChange + 1;
            Application.DoEvents();
            scrollBar.Value = 0;
            Application.DoEvents();

            // Only embedded controls that exist, are visible, and end more than 20 pixels above
            // the list's bottom edge are probed.
            foreach (Control control in Enumerable.Range(0, list.Items.Count).Select(i => list.GetEmbeddedControl(1, i)).Where(c => c != null && c.Visible && c.Bottom < list.ClientSize.Height - 20))
            {
                Control found = Control.FromHandle(WindowAt(control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2))));
                // A hit on a child of the control, such as an inner part of a composite control,
                // also counts; the message names the control's type and top so a failing row can
                // be identified.
                Assert.True(found == control || control.Contains(found), control.GetType().Name + " at " + control.Top);
            }
        }
    }

    [Fact]
    public void Positioning_AddsARackForTheModules()
    {
        using (var h = new Harness())
        using (var dialog = new PositioningDialog())
        {
            var rackView = (ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog.RackView)Reflect.Get(dialog, "mRackView");
            var model = (ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog.RackViewModel)Reflect.Get(rackView, "mRackViewModel");
            // AddRack(12) must add exactly one rack to the count read before it.
            int racks = model.NumberOfRacks;
            model.AddRack(12);
            Assert.Equal(racks + 1, model.NumberOfRacks);
        }
    }

    [Fact]
    public void Settings_DialogOpensWithItsSixPages()
    {
        using (var h = new Harness())
        using (var dialog = new ConfigDialog(0, h.Main))
        {
            dialog.Show();
            Application.DoEvents();
            // The page buttons are read from the Items collection of the dialog's private button
            // panel, and six are expected.
            var buttons = (System.Collections.ICollection)Reflect.Get(Reflect.Get(dialog, "mButtonsPanel"), "Items");
            Assert.Equal(6, buttons.Count);
            dialog.Close();
        }
    }

    [Fact]
    public void Settings_PdfPaperWidthEditedOnThePageIsSaved()
    {
        using (var h = new Harness())
        using (var page = new ConfigPageDocGenPdf())
        {
            // OnViewOpening is called first, as when the page opens. After the edits, SavePageData
            // must succeed and write 30 into the application settings singleton.
            page.OnViewOpening();
            ((ComboBox)Reflect.Get(page, "cbxPhysUnit")).SelectedIndex = 0;
            ((NumericUpDown)Reflect.Get(page, "numPhysWidth")).Value = 30;
            Assert.True(page.SavePageData());
            Assert.Equal(30.0, AppSettingsProvider.Instance.DocGenPDFPaperWidth);
        }
    }

    [Fact]
    public void DocGen_BitmapOfTheModuleIsWritten()
    {
        using (var h = new Harness())
        using (var dialog = new DocGenDialog(ChannelStateManager.Instance, h.Main))
        {
            // The first module of the system info is rendered; here the generator is chosen before
            // the object, the reverse of the listing test.
            IVTInfo module = CANoeBasedDatabase.Instance.GetVTSystemInfo().Modules.First();
            dialog.SelectedIndex = dialog.Generators.ToList().FindIndex(g => g is DocGenBitmap);
            dialog.SetSelectedObject(module, ViewType.Front);
            string file = Path.Combine(Path.GetTempPath(), "035doc." + dialog.SelectedGenerator.FileExtension);
            File.Delete(file);
            Assert.True(dialog.Generate(file));
            Assert.True(new FileInfo(file).Length > 0);
            // An image left in the temp folder makes Mono's file dialogs of later tests read thumbnails as they close.
            File.Delete(file);
        }
    }

    [Fact]
    public void DocGen_BitmapChosenAsBmpIsWrittenAsBmp()
    {
        using (var h = new Harness())
        using (var dialog = new DocGenDialog(ChannelStateManager.Instance, h.Main))
        {
            dialog.SelectedIndex = dialog.Generators.ToList().FindIndex(g => g is DocGenBitmap);
            dialog.SetSelectedObject(CANoeBasedDatabase.Instance.GetVTSystemInfo().Modules.First(), ViewType.Front);
            string file = Path.Combine(Path.GetTempPath(), "035doc.bmp");
            Assert.True(dialog.Generate(file));
            // A BMP file starts with the two ASCII bytes BM, so the first two bytes show that the
            // .bmp extension chose the format. The file is deleted before the check so a failing
            // assertion leaves nothing in the temp folder.
            byte[] head = File.ReadAllBytes(file).Take(2).ToArray();
            File.Delete(file);
            Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(head));
        }
    }
    [Fact]
    public void DocGen_PdfOfTheSystemIsWritten()
    {
        using (var h = new Harness())
        using (var dialog = new DocGenDialog(ChannelStateManager.Instance, h.Main))
        {
            dialog.SelectedIndex = dialog.Generators.ToList().FindIndex(g => g is DocGenPDF);
            dialog.SetSelectedObject(CANoeBasedDatabase.Instance.GetVTSystemInfo(), ViewType.Front);
            string file = Path.Combine(Path.GetTempPath(), "035doc.pdf");
            File.Delete(file);
            Assert.True(dialog.Generate(file));
            string pdf = File.ReadAllText(file);
            // A PDF file starts with %PDF; reading it as text means the module name must appear as
            // plain text in the content for the Contains check to pass.
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("M1_VT1004", pdf);
        }
    }
    [Fact]
    public void Schematic_OnlineARelayIsWrittenToTheRackVariable()
    {
        using (var h = new Harness())
        {
            // The measurement is marked running on the host and started on the component, so the
            // switch counts as an online action. It must reach the rack variable
            // VTS::M1_VT1004::RelaySwapBusBar2A, and the measurement is stopped at the end.
            h.App.IsMeasurementRunning = true;
            h.Component.InitMeasurement();
            h.Component.StartMeasurement();
            h.Select("M1_VT1004");
            h.Schematic.SetSwitchState((IMultistateSwitch)h.Schematic.GetDrawableChildByName("RelaySwapBusBar2A"), 1);

            Assert.True(h.Sysvars.GetSVValueBool("VTS::M1_VT1004::RelaySwapBusBar2A"));
            h.Component.StopMeasurement();
        }
    }

    [Fact]
    public void DefaultState_AppliedFromTheTreeMenuResetsTheModule()
    {
        using (var h = new Harness())
        {
            h.Select("M1_VT1004");
            // The relay is switched on first so that applying the default state has something to
            // reset.
            h.Schematic.SetSwitchState((IMultistateSwitch)h.Schematic.GetDrawableChildByName("RelaySwapBusBar1A"), 1);
            var menu = (TreeViewNodeContextMenu)Reflect.Get(h.Tree, "mContextMenuNode");
            ((ToolStripItem)Reflect.Get(menu, "mItemApplyDefaultState")).PerformClick();

            var state = (IVT1004ModuleState)ChannelStateManager.Instance.GetChannelState("M1_VT1004");
            Assert.False(state.RelaySwapBusBar1A);
        }
    }

    [Fact]
    public void CodeGen_OtherLanguageRegeneratesTheRecordedActions()
    {
        using (var h = new Harness())
        {
            h.Main.CodeGenExpandedChanged(true);
            h.Select("M1_VT1004");
            h.Schematic.SetSwitchState((IMultistateSwitch)h.Schematic.GetDrawableChildByName("RelaySwapBusBar1B"), 1);
            var toolbar = (ToolStrip)Reflect.Get(h.Component.Control, "mCodeGenToolStrip");
            // The language box is found by name among the code generation toolbar's items. Index 1
            // must produce C# code and index 2 Visual Basic code from the actions already
            // recorded.
            var language = (ToolStripComboBox)toolbar.Items["cbxLanguage"];
            var code = (Control)Reflect.Get(h.Component.Control, "txtCode");

            language.SelectedIndex = 1;
            Application.DoEvents();
            Assert.Contains("IVTSystem vts = VTSystem.Instance;", code.Text);
            language.SelectedIndex = 2;
            Application.DoEvents();
            Assert.Contains("Dim vts As IVTSystem", code.Text);
        }
    }
    /// <summary>
    /// Clicks a toolbar button as the mouse does (PerformClick under Mono raises no ItemClicked).
    /// </summary>
    private static void ClickToolbarItem(ToolStrip toolbar, string name)
    {
        // Raises the strip's ItemClicked the way a mouse click does, by invoking
        // ToolStrip.OnItemClicked with the named item.
        MethodInfo onItemClicked = typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic);
        onItemClicked.Invoke(toolbar, new object[] { new ToolStripItemClickedEventArgs(toolbar.Items[name]) });
        Application.DoEvents();
    }

    [Fact]
    public void StartState_SavedAndAppliedFromTheToolbar()
    {
        using (var h = new Harness())
        {
            h.Select("M1_VT1004");
            var relay = (IMultistateSwitch)h.Schematic.GetDrawableChildByName("RelaySwapBusBar1A");
            var toolbar = (ToolStrip)Reflect.Get(h.Component.Control, "mToolstrip");
            // Save is clicked while the relay is on and Apply after switching it off, so a true
            // state afterwards can only come from the saved start state.
            h.Schematic.SetSwitchState(relay, 1);
            ClickToolbarItem(toolbar, "btnSaveChannelState");
            h.Schematic.SetSwitchState(relay, 0);
            ClickToolbarItem(toolbar, "btnApplyStartState");

            var state = (IVT1004ModuleState)ChannelStateManager.Instance.GetChannelState("M1_VT1004");
            Assert.True(state.RelaySwapBusBar1A);
        }
    }

    [Fact]
    public void RS232Console_ClosedByTheWindowCloseBoxClosesTheSerialChannel()
    {
        var functions = new VtsFunctions035(new VtsSysvars035());
        using (var console = new RS232Console("M1_Ch1", 0, functions))
        {
            console.Show();
            // Connecting first means there is a serial channel for the close to shut.
            Reflect.Get<Button>(console, "btnConnect").PerformClick();
            // the close box closes the form without its Close button or Escape
            console.Close();
            // The last recorded call must be the serial close for M1_Ch1.
            Assert.Equal("SerialClose M1_Ch1", functions.Calls.Last());
        }
    }

    [Fact]
    public void Schematic_VT2820RowWiresEndAtItsWidth()
    {
        // A VT2820 module with no channels is built directly, with no harness, and its schematic
        // is drawn onto a 760 by 500 bitmap.
        var module = new VTModuleInfo("M3_VT2820", ModuleType.VT2820, new List<VTChannelInfo>(), null, "", true, false);
        var schematic = new ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2820ModuleSchematic(
            new ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.ModuleSchematicsConfig { ModuleInfo = module });
        using (var bitmap = new System.Drawing.Bitmap(760, 500))
        using (var g = System.Drawing.Graphics.FromImage(bitmap))
        {
            // Clearing to white makes every pixel left untouched read ARGB -1, which is the value
            // the assertions test for.
            g.Clear(System.Drawing.Color.White);
            // the schematic is drawn round its centre, so its 720 wide box starts at x 0
            g.TranslateTransform(360, 250);
            schematic.Draw(new ZenraRo.VTSystem.ManualGUI.Sources.Drawing.GraphicsWrapperGDI(g));
            // At y 271 a wire must still be drawn at x 700, inside the 720-wide box, but nothing
            // at x 735 beyond it; y 322 checks a second row past the same edge.
            Assert.NotEqual(-1, bitmap.GetPixel(700, 271).ToArgb());
            Assert.Equal(-1, bitmap.GetPixel(735, 271).ToArgb());
            Assert.Equal(-1, bitmap.GetPixel(735, 322).ToArgb());
        }
    }
}
