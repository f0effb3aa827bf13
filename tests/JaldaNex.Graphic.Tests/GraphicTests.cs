/*
 * Exercises the graphic window's legend, toolbar, navigator, configuration dialog pages and import
 * dialog through xUnit tests, mostly by reaching private handlers and fields with reflection. Each
 * test builds a Harness, which attaches the window to a GraphicHost, adds two signals, shows it in
 * a form and pushes host data into it. The test then asserts on the host's recorded signals, axes,
 * commands or log. Modal dialogs block the test thread, so WhenShown arms a timer before the call
 * that opens one, and the timer's callback drives the dialog from inside its modal loop. FindAll
 * walks control trees to locate dialog pages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart;
using HostStart.Graphic010;
using JaldaNex;
using JaldaNex.DataExchange;
using JaldaNex.Graphic;
using JaldaNex.Graphic.ConfigurationDialog;
using JaldaNex.SharedUtilsNET;
using Vector.BufferNavigator;
using Xunit;

public class GraphicTests
{
    /// <summary>The window as the host stand-in opens it: component, host side, plot area, two signals.</summary>
    private sealed class Harness : IDisposable
    {
        public readonly GraphicApplication App = new GraphicApplication();
        public readonly GraphicHost Host = new GraphicHost();
        public readonly ComponentWrapper Window;
        public readonly Form Form = new Form();

        public Harness()
        {
            // The wrapper is created over the application object, and the host is attached to it
            // on the next line.
            Window = new ComponentWrapper(App);
            Host.Attach(Window);
            // Both signals are added with axis id -1, which the tests below treat as each signal
            // on its own axis; later tests set mAxisId to 0 to put signals on a shared axis.
            Host.AddSignal("EngineSpeed", -1);
            Host.AddSignal("VehicleSpeed", -1);
            Control control = Window.Control;
            control.Dock = DockStyle.Fill;
            Form.Controls.Add(control);
            // The plot control is built over the same host, so plot repaints in the tests follow
            // the host's signal changes.
            Window.AdviseNestedControl(new PlotControl(Host));
            Form.Show();
            // Push hands the host's current signals and axes to the window; tests that change
            // Host.Signals or Host.Axes call it again before reading the grid.
            Host.Push();
            // Pumps pending messages so layout and handle creation finish before a test touches
            // the grid.
            Application.DoEvents();
        }

        public GraphicView View
        {
            get { return (GraphicView)Window.Control; }
        }

        public LegendPanel Legend
        {
            get { return (LegendPanel)Reflect.Get(View, "mLegendPanel"); }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView LegendGrid
        {
            get { return (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(Legend, "mGraphicLegendGridView"); }
        }

        public void Dispose()
        {
            // The form is closed before the wrapper is disposed, and the form itself is disposed
            // last because it still holds the wrapper's control.
            Form.Close();
            Window.Dispose();
            Form.Dispose();
        }
    }

    /// <summary>Runs action on the first open form of type T once a modal loop is running.</summary>
    private static void WhenShown<T>(Action<T> action) where T : Form
    {
        // Polls every 50 ms, because the caller's next step blocks in ShowDialog; the Tick handler
        // then runs on the same thread from inside that dialog's message loop.
        Timer timer = new Timer { Interval = 50 };
        // Until a visible form of type T is open, each tick does nothing and the timer keeps
        // running.
        timer.Tick += delegate
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault();
            if (form != null && form.Visible)
            {
                // The timer is stopped and disposed before the action runs, so the action executes
                // once even if it opens its own modal loop that keeps pumping ticks.
                timer.Stop();
                timer.Dispose();
                action(form);
            }
        };
        timer.Start();
    }

    [Fact]
    public void ToolbarButtonKeyAndIdleStateReachTheCommandService()
    {
        using (Harness h = new Harness())
        {
            // The view keeps each toolbar button keyed by its command id; the Pause button is
            // taken from that map rather than searched for by text.
            var buttons = (Dictionary<GraphicCommandID, ToolStripItem>)Reflect.Get(h.View, "mIDsAndButtons");
            ToolStripButton pause = (ToolStripButton)buttons[GraphicCommandID.Pause];
            pause.PerformClick();
            // OnIdle is invoked so the view updates button states, which is what the Checked
            // assertion below relies on.
            Reflect.Call(h.View, "OnIdle", null, EventArgs.Empty);

            Message msg = new Message();
            Reflect.Call(h.View, "ProcessCmdKey", msg, Keys.Control | Keys.I);

            Assert.Contains(GraphicCommandID.Pause, h.Host.CommandService.Invoked);
            Assert.True(pause.Checked);
            Assert.Equal(3, h.Host.Signals.Count);
        }
    }

    [Fact]
    public void AutoRepeatButtonRepeatsItsClickWhileHeld()
    {
        // The button is placed on a strip before the mouse is pressed, and the test holds it down
        // without a harness.
        ToolStripAutoRepeatButton button = new ToolStripAutoRepeatButton();
        int clicks = 0;
        button.Click += delegate { clicks++; };
        ToolStrip strip = new ToolStrip();
        strip.Items.Add(button);
        Reflect.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        // The button is held for 1.5 s while messages are pumped, so its repeat timer can fire;
        // more than one click proves repetition rather than a single click on release.
        DateTime end = DateTime.Now.AddMilliseconds(1500);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
        }
        Reflect.Call(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        Assert.True(clicks > 1);
    }

    [Fact]
    public void LegendMenuSetsStepsRemovesCopiesAndPastes()
    {
        using (Harness h = new Harness())
        {
            // Row 1 (VehicleSpeed) is both focused and the only selected row, so every menu
            // handler below acts on that signal alone.
            h.LegendGrid.FocusedRowHandle = 1;
            h.LegendGrid.ClearSelection();
            h.LegendGrid.SelectRow(1);
            Reflect.Call(h.Legend, "mMenuItemSteps_Click", null, EventArgs.Empty);
            // The Steps item is expected to set line type 1 on the selected signal.
            Assert.Equal(1, h.Host.Signals[1].mLineType);

            Reflect.Call(h.Legend, "mMenuItemRemove_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "EngineSpeed" }, h.Host.Signals.Select(s => s.mName));

            // After the removal only EngineSpeed remains at row 0; copying it and pasting adds a
            // second signal with the same name, so duplicates are accepted.
            h.LegendGrid.FocusedRowHandle = 0;
            h.LegendGrid.SelectRow(0);
            Reflect.Call(h.Legend, "mMenuItemCopy_Click", null, EventArgs.Empty);
            Reflect.Call(h.Legend, "mMenuItemPaste_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "EngineSpeed", "EngineSpeed" }, h.Host.Signals.Select(s => s.mName));
        }
    }

    /// <summary>Opens the legend's menu as a right click does and clicks its common axis item; answers the item's text.</summary>
    private static string ClickCommonAxis(Harness h)
    {
        // The opening handler runs first because it sets the item's Enabled state and text for the
        // current selection or focused group row.
        Reflect.Call(h.Legend, "mContextMenuStrip_Opening", null, new System.ComponentModel.CancelEventArgs());
        ToolStripMenuItem item = (ToolStripMenuItem)Reflect.Get(h.Legend, "mMenuItemCommonAxis");
        Assert.True(item.Enabled);
        // The text is read before the click, since the click changes the axes the text is based
        // on.
        string text = item.Text;
        item.PerformClick();
        return text;
    }

    [Fact]
    public void TwoFreshSignalsArePutOnANamedCommonAxis()
    {
        using (Harness h = new Harness())
        {
            // Both fresh signals are selected, so the common axis item creates a new axis and the
            // dialog's name is used for it.
            h.LegendGrid.SelectRows(0, 1);
            // The dialog is armed before the click that opens it modally.
            WhenShown<AxisNameDialog>(dialog =>
            {
                dialog.AxisName = "Speeds";
                dialog.DialogResult = DialogResult.OK;
            });
            ClickCommonAxis(h);
            // Both signals end up on axis id 0, and the host holds exactly one axis carrying the
            // typed name.
            Assert.Equal(new[] { 0, 0 }, h.Host.Signals.Select(s => s.mAxisId));
            Assert.Equal("Speeds", h.Host.Axes.Single().mAxisName);
        }
    }

    [Fact]
    public void GroupRowMenuRemovesTheCommonAxis()
    {
        using (Harness h = new Harness())
        {
            // The shared axis is set up on the host side and pushed, so the legend shows the two
            // signals under one group row.
            h.Host.Axes.Add(new LegendAxisDataNet { mAxisId = 0, mAxisName = "Speeds", mAxisCaption = "Speeds" });
            h.Host.Signals.ForEach(s => s.mAxisId = 0);
            h.Host.Push();
            // The parent of data row 0 is the group row, and it has both signals as children.
            int groupRow = h.LegendGrid.GetParentRowHandle(0);
            Assert.Equal(2, h.LegendGrid.GetChildRowCount(groupRow));
            h.LegendGrid.FocusedRowHandle = groupRow;
            // With the group row focused, the same menu item reads Remove Common Axis, and
            // clicking it sends both signals back to -1 and removes the grouping.
            Assert.Equal("Remove Common Axis", ClickCommonAxis(h));
            Assert.Equal(new[] { -1, -1 }, h.Host.Signals.Select(s => s.mAxisId));
            Assert.False(h.LegendGrid.IsGroupRow(groupRow));
        }
    }

    [Fact]
    public void SymbolsDroppedOnTheLegendAreAdded()
    {
        using (Harness h = new Harness())
        {
            ExchangeDataList list = new ExchangeDataList();
            list.AddSymbolicData(new SymbolSelectionItem { Name = "Dropped" }, null);
            // DragDataList stores the list in the drag-and-drop helper, and LastDragData then
            // feeds the event arguments the legend sees.
            DragAndDrop.DragDataList(list);
            object grid = Reflect.Get(h.Legend, "mGraphicLegendGridControl");
            DragEventArgs e = new DragEventArgs(DragAndDrop.LastDragData, 0, 10, 10, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
            // DragEnter runs before DragDrop as in a real drag; it sets Effect to Copy, which the
            // first assertion checks.
            Reflect.Call(h.Legend, "mGraphicLegendGridControl_DragEnter", grid, e);
            Reflect.Call(h.Legend, "mGraphicLegendGridControl_DragDrop", grid, e);
            Assert.Equal(DragDropEffects.Copy, e.Effect);
            Assert.Equal("Dropped", h.Host.Signals.Last().mName);
        }
    }

    [Fact]
    public void NavigatorMoveIsReportedAsNavigationCompleted()
    {
        using (Harness h = new Harness())
        {
            NavigationEventArgs reported = null;
            h.Window.NavigationCompleted += (s, e) => reported = e;
            // Main range spans 0 to 20,000,000,000 ns; the view range spans 5,000,000,000 to
            // 15,000,000,000 ns, a width of 10,000,000,000 ns.
            h.Window.SetMainBufferTimeRange(new TimeRange(0, 20000000000L));
            h.Window.SetViewBufferTimeRange(new TimeRange(5000000000L, 15000000000L));
            object output = Reflect.Get(h.View, "mGraphicOutputView");
            NavigatorControl navigator = (NavigatorControl)Reflect.Get(output, "mNavigatorControl");
            // Navigating to the newest event is reported with target MoveToNewest, and its span
            // equals the view's width of 10,000,000,000 ns from the ranges above.
            navigator.Navigate(NavigationOption.NewestEvent, 20000000000L);
            Assert.NotNull(reported);
            Assert.Equal(NavigationTarget.MoveToNewest, reported.Target);
            Assert.Equal(10000000000L, reported.TimeSpanNS);
        }
    }

    [Fact]
    public void ConfigurationDialogOpensEveryPageAndAppliesThem()
    {
        using (Harness h = new Harness())
        {
            int visited = 0;
            WhenShown<ConfigDialog>(dialog =>
            {
                // SelectPage(true) steps to the next page, and DoEvents lets each page build its
                // controls before the next step, so all seven pages are visited once.
                for (int i = 0; i < 7; i++)
                {
                    dialog.SelectPage(true);
                    Application.DoEvents();
                    visited++;
                }
                ((Button)Reflect.Get(dialog, "mOK")).PerformClick();
            });
            // ShowConfigDialog blocks until the armed callback presses OK; the host's log then
            // records that the configuration was applied.
            h.Host.ShowConfigDialog();
            Assert.Equal(7, visited);
            Assert.Contains("ConfigurationApplied", h.Host.Log);
        }
    }

    [Fact]
    public void SignalsPageShowsTheHostsCommonAxisAndOkTakesThePagesAxesBack()
    {
        using (Harness h = new Harness())
        {
            // EngineSpeed and VehicleSpeed share axis 0 named Speeds, and Gear is added afterwards
            // on its own axis.
            h.Host.Axes.Add(new LegendAxisDataNet { mAxisId = 0, mAxisName = "Speeds", mAxisCaption = "Speeds" });
            h.Host.Signals.ForEach(s => s.mAxisId = 0);
            h.Host.AddSignal("Gear", -1);
            h.Host.Push();
            string shown = null;
            WhenShown<ConfigDialog>(dialog =>
            {
                SignalsYAxisPage page = FindAll(dialog).OfType<SignalsYAxisPage>().First();
                SignalsYAxisDataNet data = new SignalsYAxisDataNet();
                page.GetData(ref data);
                // The page's data are read before any change, to show it took the host's common
                // axis and both of its signals.
                shown = data.Groups[0].Name + ": " + string.Join(",", data.Groups[0].Signals.Select(s => s.Name));
                DevExpress.XtraGrid.Views.Grid.GridView grid = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(page, "mGridView");
                grid.ClearSelection();
                // Visible rows 2 and 3 are selected, with 3 focused, before Create Axis. The
                // result expected below is EngineSpeed back on its own axis (-1) and the other two
                // on a shared axis 0.
                grid.SelectRow(grid.GetRowHandle(2));
                grid.SelectRow(grid.GetRowHandle(3));
                grid.FocusedRowHandle = grid.GetRowHandle(3);
                Reflect.Call(page, "mCreateAxisMenuItem_Click", null, EventArgs.Empty);
                ((Button)Reflect.Get(dialog, "mOK")).PerformClick();
            });
            h.Host.ShowConfigDialog();
            Assert.Equal("Speeds: EngineSpeed,VehicleSpeed", shown);
            Assert.Equal(new[] { -1, 0, 0 }, h.Host.Signals.Select(s => s.mAxisId));
            var legend = (System.ComponentModel.BindingList<LegendPresenter>)Reflect.Get(h.Legend, "mLegendList");
            // In the legend, single-axis groups print as empty strings, so only the two signals on
            // the new axis show its name, Axis 1.
            Assert.Equal(new[] { "", "Axis 1", "Axis 1" }, legend.Select(p => p.AxisGroup.IsSingleAxis ? "" : p.AxisGroup.Name));
        }
    }

    [Fact]
    public void SignalRemovedFromTheLastCommonAxisOnTheSignalsPageMovesBelowItOnItsOwnAxis()
    {
        using (Harness h = new Harness())
        {
            h.Host.Axes.Add(new LegendAxisDataNet { mAxisId = 0, mAxisName = "Speeds", mAxisCaption = "Speeds" });
            h.Host.AddSignal("Gear", -1);
            // All three signals, Gear included, are placed on the one axis named Speeds.
            h.Host.Signals.ForEach(s => s.mAxisId = 0);
            h.Host.Push();
            string shown = null;
            WhenShown<ConfigDialog>(dialog =>
            {
                SignalsYAxisPage page = FindAll(dialog).OfType<SignalsYAxisPage>().First();
                DevExpress.XtraGrid.Views.Grid.GridView grid = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(page, "mGridView");
                grid.ClearSelection();
                grid.SelectRow(grid.GetRowHandle(2));
                grid.FocusedRowHandle = grid.GetRowHandle(2);
                // Removing the signal at visible row 2 from the axis takes it out of the last
                // common group. The expected text shows VehicleSpeed as its own group listed after
                // Speeds, with EngineSpeed and Gear still on Speeds.
                Reflect.Call(page, "mRemoveFromAxisMenuItem_Click", null, EventArgs.Empty);
                SignalsYAxisDataNet data = new SignalsYAxisDataNet();
                page.GetData(ref data);
                // Groups without a name print only their signal list, which gives the form
                // "Speeds: EngineSpeed,Gear | VehicleSpeed".
                shown = string.Join(" | ", data.Groups.Select(g => (g.Name == "" ? "" : g.Name + ": ") + string.Join(",", g.Signals.Select(s => s.Name))));
                ((Button)Reflect.Get(dialog, "mCancel")).PerformClick();
            });
            h.Host.ShowConfigDialog();
            Assert.Equal("Speeds: EngineSpeed,Gear | VehicleSpeed", shown);
        }
    }

    [Fact]
    public void RangeAndActiveSetOnTheSignalsPageComeBackWhenTheDialogOpensAgain()
    {
        using (Harness h = new Harness())
        {
            WhenShown<ConfigDialog>(dialog =>
            {
                SignalsYAxisPage page = FindAll(dialog).OfType<SignalsYAxisPage>().First();
                var grid = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(page, "mGridView");
                // Row 0 gets range -5 to 50, and row 1 is switched off; the values are written as
                // text, as a cell editor would.
                grid.SetRowCellValue(grid.GetRowHandle(0), grid.Columns["Max"], "50");
                grid.SetRowCellValue(grid.GetRowHandle(0), grid.Columns["Min"], "-5");
                grid.SetRowCellValue(grid.GetRowHandle(1), grid.Columns["Active"], false);
                ((Button)Reflect.Get(dialog, "mOK")).PerformClick();
            });
            h.Host.ShowConfigDialog();
            string shown = null;
            // A second dialog is opened and cancelled, only to read what the page loads; row 0
            // shows -5..50, and row 1 keeps 0..10 but is marked off.
            WhenShown<ConfigDialog>(dialog =>
            {
                SignalsYAxisDataNet data = new SignalsYAxisDataNet();
                FindAll(dialog).OfType<SignalsYAxisPage>().First().GetData(ref data);
                shown = string.Join(" ", data.Groups.Select(g => g.Signals[0]).Select(s => s.Min + ".." + s.Max + (s.Active ? "" : " off")));
                ((Button)Reflect.Get(dialog, "mCancel")).PerformClick();
            });
            h.Host.ShowConfigDialog();
            Assert.Equal("-5..50 0..10 off", shown);
            // The OK of the first dialog already pushed the inactive flag back to the host's
            // second signal.
            Assert.False(h.Host.Signals[1].mIsActive);
        }
    }

    [Fact]
    public void SignalSetInactiveInTheLegendIsNoLongerDrawn()
    {
        using (Harness h = new Harness())
        {
            bool plotRepainted = false;
            // The Invalidated handler records that the plot asked for a repaint after the legend
            // change.
            FindAll(h.Form).OfType<PlotControl>().First().Invalidated += (sender, e) => plotRepainted = true;
            // Clearing the legend's activate cell for row 1 both updates the host flag and
            // invalidates the plot.
            h.LegendGrid.SetRowCellValue(h.LegendGrid.GetRowHandle(1), (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(h.Legend, "mColActivate"), false);
            Assert.False(h.Host.Signals[1].mIsActive);
            Assert.True(plotRepainted);
        }
    }

    [Fact]
    public void CreateAxisOnTheSignalsPageShowsOneGroupRowForTheAxis()
    {
        using (Harness h = new Harness())
        {
            int[] groupRows = null;
            WhenShown<ConfigDialog>(dialog =>
            {
                Func<Control, IEnumerable<Control>> all = null;
                // A local recursive lambda must be declared null first so its body can refer to
                // itself; it yields each control and then its descendants.
                all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
                SignalsYAxisPage signals = all(dialog).OfType<SignalsYAxisPage>().Single();
                var grid = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(signals, "mGridView");
                // All rows are selected before Create Axis, so every signal goes onto one new
                // axis.
                grid.SelectRows(0, grid.RowCount - 1);
                ((ToolStripMenuItem)Reflect.Get(signals, "mCreateAxisMenuItem")).PerformClick();
                // Grouped-row handles are negative in the grid, so -1 and -2 are probed; only -1
                // is expected, meaning exactly one group row.
                groupRows = new[] { -1, -2 }.Where(grid.IsGroupRow).ToArray();
                ((Button)Reflect.Get(dialog, "mCancel")).PerformClick();
            });
            h.Host.ShowConfigDialog();
            Assert.Equal(new[] { -1 }, groupRows);
        }
    }

    [Fact]
    public void ImportReadsTheSignalNamesOfTheFile()
    {
        string file = Path.Combine(Path.GetTempPath(), "graphic010-import.csv");
        // A semicolon-separated file with a header row and one data row; each header name becomes
        // an imported signal, the time column included.
        File.WriteAllText(file, "Time;Current;Voltage\n0;1;2\n");
        using (Harness h = new Harness())
        {
            h.Host.ImportPath = file;
            WhenShown<ImportDialog>(dialog =>
            {
                // LoadData is invoked directly so the file is parsed before OK is pressed.
                Reflect.Call(dialog, "LoadData");
                ((Button)Reflect.Get(dialog, "mOKButton")).PerformClick();
            });
            h.Host.Import();
            Assert.Equal(new[] { "Time", "Current", "Voltage" }, h.Host.LastImport.ImportedSignals);
            Assert.Contains("Voltage", h.Host.Signals.Select(s => s.mName));
        }
    }

    [Fact]
    public void ExtractAfterAFinishedLoadReadsTheFileAgain()
    {
        string file = Path.Combine(Path.GetTempPath(), "graphic010-reload.csv");
        File.WriteAllText(file, "Time;Current\n0;1\n");
        using (Harness h = new Harness())
        {
            h.Host.ImportPath = file;
            WhenShown<ImportDialog>(dialog =>
            {
                Reflect.Call(dialog, "LoadData");
                // The file is rewritten after the first load finished, so only a fresh read can
                // produce the third column expected below.
                File.WriteAllText(file, "Time;Current;Voltage\n0;1;2\n");
                ((Button)Reflect.Get(dialog, "mExtractStopButton")).PerformClick();
                ((Button)Reflect.Get(dialog, "mOKButton")).PerformClick();
            });
            h.Host.Import();
            Assert.Equal(new[] { "Time", "Current", "Voltage" }, h.Host.LastImport.ImportedSignals);
        }
    }

    [Fact]
    public void SavedLayoutLoadsWithTheWindowAndHelpGoesToTheHost()
    {
        using (Harness h = new Harness())
        {
            h.Window.LegendPosition = Position.Right;
            h.Window.NavigatorVisible = false;
            // as in a new start of the host, the loaded window is the first to read the print setting
            FieldInfo printing = typeof(ComponentWrapper).GetField("mPrintingEnable", BindingFlags.Static | BindingFlags.NonPublic);
            printing.SetValue(null, Enum.ToObject(printing.FieldType, 0));
            // SaveAndLoad gives a new wrapper, and the assertions check that legend position and
            // navigator visibility survived the round trip.
            ComponentWrapper loaded = HostPart.SaveAndLoad(h.Window);
            Assert.Equal(Position.Right, loaded.LegendPosition);
            Assert.False(loaded.NavigatorVisible);

            // The topic number passed to ShowHelp is expected to reach the application's recorded
            // help topics unchanged.
            Reflect.Call(loaded, "ShowHelp", 277u);
            Assert.Equal(new uint[] { 277 }, h.App.HelpTopics);
        }
    }

    [Fact]
    public void XAxisTimesAreParsedInEachDisplayMode()
    {
        long value = 0;
        VString text = new VString("1.5");
        VAbsoluteTime reference = new VAbsoluteTime(new DateTime(2020, 1, 1));
        // In seconds mode, "1.5" parses to 1,500,000,000, that is 1.5 s in nanoseconds.
        Assert.True(VXAxisScalingStrategyFactory.CreateTextFormatter(XAxisMode.eSeconds).ParseDialogDifferenceTimeString(ref value, ref text));
        Assert.Equal(1500000000L, value);
        text = new VString("00:00:02.000000");
        // In absolute-time mode, "00:00:02.000000" parses to 2,000,000,000 ns, two seconds.
        Assert.True(VXAxisScalingStrategyFactory.CreateTextFormatter(XAxisMode.eAbsoluteTime).ParseDialogTimeString(ref value, ref text, 2020, 1, 1, ref reference));
        Assert.Equal(2000000000L, value);
        text = new VString("abc");
        // Text that is not a time makes the parse return false.
        Assert.False(VXAxisScalingStrategyFactory.CreateTextFormatter(XAxisMode.eLongTime).ParseDialogDifferenceTimeString(ref value, ref text));
    }

    [Fact]
    public void ColourPickerOfTheDiagramPageSetsTheGridColour()
    {
        using (Harness h = new Harness())
        {
            System.Drawing.Color before = System.Drawing.Color.Empty, after = System.Drawing.Color.Empty;
            WhenShown<ConfigDialog>(dialog =>
            {
                // Four forward steps bring the dialog to the page that holds the diagram colour
                // button.
                for (int i = 0; i < 4; i++)
                {
                    dialog.SelectPage(true);
                }
                DiagramPage page = FindAll(dialog).OfType<DiagramPage>().First();
                Button colorButton = (Button)Reflect.Get(page, "mBtnColor");
                before = (System.Drawing.Color)colorButton.GetType().GetProperty("SelectedColor").GetValue(colorButton);
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    // The picker is found as any visible open form other than the configuration
                    // dialog and the main form.
                    Form picker = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dialog && f != h.Form && f.Visible);
                    if (picker != null)
                    {
                        timer.Stop();
                        // Setting DialogResult closes the picker with OK, which lets the blocked
                        // mBtnColor_Click below return.
                        picker.DialogResult = DialogResult.OK;
                    }
                };
                // The inner timer must be running before the click, because mBtnColor_Click blocks
                // in the picker's modal loop.
                timer.Start();
                Reflect.Call(page, "mBtnColor_Click", null, EventArgs.Empty);
                after = (System.Drawing.Color)colorButton.GetType().GetProperty("SelectedColor").GetValue(colorButton);
                ((Button)Reflect.Get(dialog, "mOK")).PerformClick();
            });
            h.Host.ShowConfigDialog();
            // Accepting the picker is expected to change the button's selected colour.
            Assert.NotEqual(before, after);
        }
    }

    [Fact]
    public void XAxisPageRejectsAShiftPercentageOutsideItsRange()
    {
        using (Harness h = new Harness())
        using (ConfigDialog dialog = new ConfigDialog(h.Host, h.Host.Configuration, h.Window))
        {
            // The dialog is built but never shown; the controller creates the X axis page, which
            // is checked on its own.
            XAxisPageController controller = new XAxisPageController(dialog);
            XAxisPage page = (XAxisPage)controller.ConfigurationPageView;
            ((RadioButton)Reflect.Get(page, "mRbShiftGraphic")).Checked = true;
            ((TextBox)Reflect.Get(page, "mTxtShiftPercentage")).Text = "150";
            // With the shift option checked, 150 is outside the allowed percentage range, so
            // validation fails and the page reports errors; 50 passes.
            Assert.False(page.ValidateInput());
            Assert.True(page.HasErrors());

            ((TextBox)Reflect.Get(page, "mTxtShiftPercentage")).Text = "50";
            Assert.True(page.ValidateInput());
        }
    }

    [Fact]
    public void MarkerBarMenuOffersTheHostsMarkerCommands()
    {
        using (Harness h = new Harness())
        {
            // The override makes the output view open its menu as if the marker bar had been
            // clicked.
            h.Host.ContextMenuTargetOverride = ContextMenuTarget.MarkerBar;
            object output = Reflect.Get(h.View, "mGraphicOutputView");
            Reflect.Call(output, "mContextMenuStrip_Opening", null, new System.ComponentModel.CancelEventArgs());
            ToolStripMenuItem show = (ToolStripMenuItem)Reflect.Get(output, "mShowToolStripMenuItem");
            // The Show submenu is filled by the opening handler with the host's two marker
            // commands, in this order.
            Assert.Equal(new[] { "NewMarker", "DeleteMarkers" }, show.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

            // The second item, DeleteMarkers, is clicked, and it must be the last command the
            // host's command service received.
            show.DropDownItems[1].PerformClick();
            Assert.Equal(GraphicCommandID.DeleteMarkers, h.Host.CommandService.Invoked.Last());
        }
    }

    [Fact]
    public void EscapeInTheNameEditorKeepsTheName()
    {
        using (Harness h = new Harness())
        {
            h.LegendGrid.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(h.Legend, "mColName");
            // Selection is cleared so only the focused cell is edited.
            h.LegendGrid.FocusedRowHandle = 1;
            h.LegendGrid.ClearSelection();
            h.LegendGrid.ShowEditor();
            Assert.NotNull(h.LegendGrid.ActiveEditor);
            // Escape goes through the grid's dialog-key processing, as a key press would, closing
            // the editor and leaving the name unchanged.
            Reflect.Call(Reflect.Get(h.Legend, "mGraphicLegendGridControl"), "ProcessDialogKey", Keys.Escape);
            Assert.Null(h.LegendGrid.ActiveEditor);
            Assert.Equal(new[] { "EngineSpeed", "VehicleSpeed" }, h.Host.Signals.Select(s => s.mName));
        }
    }

    [Fact]
    public void NameTypedInTheNameEditorAndEnterRenamesTheSignal()
    {
        using (Harness h = new Harness())
        {
            h.LegendGrid.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(h.Legend, "mColName");
            h.LegendGrid.FocusedRowHandle = 0;
            h.LegendGrid.ShowEditor();
            h.LegendGrid.ActiveEditor.Text = "EngineX";
            // the grid paints its cells while the name is typed
            Control grid = (Control)Reflect.Get(h.Legend, "mGraphicLegendGridControl");
            // The grid is painted while the editor holds the new text, so painting must not commit
            // or lose the edit.
            grid.Refresh();
            // Enter commits the edit, closes the editor and renames the host's first signal.
            Reflect.Call(grid, "ProcessDialogKey", Keys.Enter);
            Assert.Null(h.LegendGrid.ActiveEditor);
            Assert.Equal(new[] { "EngineX", "VehicleSpeed" }, h.Host.Signals.Select(s => s.mName));
        }
    }

    [Fact]
    public void CtrlClickOnTheFocusedRowOfThreeSelectedDeselectsItAndRenamesNothing()
    {
        using (Harness h = new Harness())
        {
            h.Host.AddSignal("Gear", -1);
            h.Host.Push();
            var name = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(h.Legend, "mColName");
            h.LegendGrid.FocusedColumn = name;
            // Rows 0 to 2 are selected with row 2 focused, so the Ctrl+click lands on a row that
            // is already both selected and focused.
            h.LegendGrid.SelectRows(0, 2);
            h.LegendGrid.FocusedRowHandle = 2;
            var grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(h.Legend, "mGraphicLegendGridControl");
            // The click point is the centre of row 2's cell in the column whose Tag is the
            // legend's name column.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == name).Index, 2, false);
            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            // Ctrl held through the click, as Mono reports it
            byte[] keys = Reflect.Get<byte[]>(Reflect.Get(typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11"), "Keyboard"), "key_state_table");
            // The Control key's entry in the keyboard state table gets its top bit set so the grid
            // sees Ctrl held during the click.
            keys[(int)Keys.ControlKey] |= 0x80;
            try
            {
                Reflect.Call(grid, "OnMouseDown", click);
                Reflect.Call(grid, "OnMouseUp", click);
            }
            finally
            {
                // The finally block clears the bit again so Ctrl does not stay held for later
                // tests.
                keys[(int)Keys.ControlKey] &= 0x7f;
            }
            // The Ctrl+click deselects row 2 and focus moves to row 0. No editor opens, and all
            // names stay as they were.
            Assert.Equal(new[] { 0, 1 }, h.LegendGrid.GetSelectedRows());
            Assert.Equal(0, h.LegendGrid.FocusedRowHandle);
            Assert.Null(h.LegendGrid.ActiveEditor);
            Assert.Equal(new[] { "EngineSpeed", "VehicleSpeed", "Gear" }, h.Host.Signals.Select(s => s.mName));
        }
    }

    /// <summary>
    /// Walks the tree depth first, yielding each child before its own descendants; the parent
    /// itself is not yielded.
    /// </summary>
    private static IEnumerable<Control> FindAll(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control grandChild in FindAll(child))
            {
                yield return grandChild;
            }
        }
    }
}
