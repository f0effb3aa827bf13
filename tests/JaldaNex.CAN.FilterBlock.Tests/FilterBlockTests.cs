/*
 * Exercises the CAN filter block through its model, its controls and its dialogs, and checks what
 * reaches the host's filter hook. Each test builds an ApplicationProxy over a CanApplication and
 * reaches the block's non-public members by name through Reflect. It then asserts on the events
 * held by the last hook's Checker, or on the model's filter lists. The window tests place the
 * block's control in a shown Form so that grids lay out real cells that mouse events can hit.
 * Modal dialogs are answered by handlers registered before the command that opens them, and every
 * test disposes the block when it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart;
using HostStart.CanFilter008;
using JaldaNex;
using JaldaNex.CAN.FilterBlock;
using JaldaNex.CAN.FilterBlock.Controls;
using Xunit;

public class FilterBlockTests
{
    /// <summary>
    /// Owns one block built over a host with two channels and an empty database list; the
    /// properties re-read the component, model and frame list on each access, so they always
    /// reflect the block's current state.
    /// </summary>
    private sealed class Harness : IDisposable
    {
        /// <summary>
        /// The list passed here holds database file paths, one per channel; an empty list leaves
        /// the block without symbols.
        /// </summary>
        public readonly CanApplication App = new CanApplication(2, new List<string>());
        public readonly ApplicationProxy Block;
        public readonly Control Control;

        public Harness()
        {
            Block = new ApplicationProxy(App);
            Control = Block.Control;
        }

        public CanFilterBlockHook Hook
        {
            // Takes the newest hook the host holds, so assertions see the hook the block
            // registered last.
            get { return App.Hooks.Last(); }
        }

        public object Component
        {
            get { return Reflect.Get(Block, "mComponent"); }
        }

        public object Model
        {
            get { return Reflect.Get(Component, "Model"); }
        }

        public IList Frames
        {
            // The live FrameFilters list of the model, so counts taken after create or delete
            // calls are current.
            get { return (IList)Reflect.Get(Model, "FrameFilters"); }
        }

        public void Dispose()
        {
            Block.Dispose();
        }
    }

    /// <summary>A member of one of the part's own (internal) enums.</summary>
    private static object Flag(string type, string name)
    {
        // Enum.Parse throws if the type or name is absent, so a renamed enum member fails the test
        // at once.
        return Enum.Parse(typeof(ApplicationProxy).Assembly.GetType("JaldaNex.CAN.FilterBlock." + type), name);
    }

    /// <summary>
    /// Index 0 is the first frame filter created in the test; an empty list makes this throw.
    /// </summary>
    private static object Filter(Harness h, int index)
    {
        return h.Frames[index];
    }

    [Fact]
    public void ToggleAndMode_SetTheHookAndTheConfiguration()
    {
        using (Harness h = new Harness())
        {
            // A real click flips Checked, so the assertion compares the hook's activation with
            // whatever state the toggle ended in.
            ToolStripButton toggle = (ToolStripButton)Reflect.Get(h.Control, "mToolStripButtonToggle");
            toggle.PerformClick();
            Assert.Equal(toggle.Checked, h.Hook.Activated);

            ToolStripComboBoxEx mode = (ToolStripComboBoxEx)Reflect.Get(h.Control, "mFilterTypeToolStripComboBox");
            // Index 1 of the mode combo is expected to map to the BlockFilter operation mode in
            // the component configuration.
            mode.ComboBoxExControl.SelectedIndex = 1;
            Assert.Equal(Flag("OperationMode", "BlockFilter"), Reflect.Get(Reflect.Get(h.Component, "ComponentConfiguration"), "FilterMode"));
        }
    }

    [Fact]
    public void FrameAndECUFromDatabase_BecomeConfiguredEvents()
    {
        using (Harness h = new Harness())
        {
            // A database frame and an ECU are created from symbol data alone; the harness has no
            // database, so only the names given here reach the configured events.
            Reflect.Call(h.Model, "CreateDatabaseFrameFilter", new SymbolSelectionItem { Name = "EngineData", NodeName = "Engine", DatabaseName = "Powertrain", NetworkName = "CAN1" });
            Reflect.Call(h.Model, "CreateECUFilter", "Gateway", "Powertrain", "CAN1");

            IConfiguredCANFrame frame = (IConfiguredCANFrame)Reflect.Get(Filter(h, 0), "ConfigEvent");
            Assert.Equal("EngineData", frame.Name);
            Assert.Contains(frame, h.Hook.Checker.Events);
            // Single also proves that exactly one ECU event reached the checker.
            IConfiguredCANECU ecu = h.Hook.Checker.Events.OfType<IConfiguredCANECU>().Single();
            Assert.Equal("Gateway", ecu.Name);
        }
    }

    [Fact]
    public void RawIdAndIdRange_AreAddedWithTheirIds()
    {
        using (Harness h = new Harness())
        {
            // The last argument is the channel: the raw ID goes on channel 1 and the range on
            // channel 2.
            Reflect.Call(h.Model, "CreateRawFrameFilter", 0x123, 1);
            Reflect.Call(h.Model, "CreateIDRangeFilter", 0x100, 0x1FF, 2);

            Assert.Equal(2, h.Frames.Count);
            // 0x123 is stored unsigned, hence the u suffix; Single fails if the range also showed
            // up as a frame.
            Assert.Equal(0x123u, h.Hook.Checker.Events.OfType<IConfiguredCANFrame>().Single().ID);
            IConfiguredCANIDRange range = h.Hook.Checker.Events.OfType<IConfiguredCANIDRange>().Single();
            Assert.Equal(0x100u, range.ID1);
            Assert.Equal(0x1FFu, range.ID2);
            Assert.Equal(2u, range.ChannelNumber);
        }
    }

    [Fact]
    public void DisableCopyAndDelete_KeepTheHookInStep()
    {
        using (Harness h = new Harness())
        {
            Reflect.Call(h.Model, "CreateRawFrameFilter", 0x10, 1);
            object filter = Filter(h, 0);
            IConfiguredEvent configured = (IConfiguredEvent)Reflect.Get(filter, "ConfigEvent");

            // Disabling the filter must remove its configured event from the hook, while the
            // filter stays in the model.
            Reflect.Call(h.Model, "EnableFilter", filter, Flag("ActivationFlag", "Disabled"));
            Assert.DoesNotContain(configured, h.Hook.Checker.Events);

            // CreateClonedFilters takes a typed list of the internal IConfiguredFilter interface,
            // so the generic list is built by reflection.
            IList copies = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(typeof(ApplicationProxy).Assembly.GetType("JaldaNex.CAN.FilterBlock.IConfiguredFilter")));
            copies.Add(filter);
            Reflect.Call(h.Model, "CreateClonedFilters", copies);
            Assert.Equal(2, h.Frames.Count);

            // Deleting the list that holds the original leaves only the clone, which the NotSame
            // check confirms.
            Reflect.Call(h.Model, "DeleteFilters", copies, true);
            Assert.Equal(1, h.Frames.Count);
            Assert.NotSame(filter, Filter(h, 0));
        }
    }

    [Fact]
    public void BusEventFilter_IgnoredInBlockModeIsOff()
    {
        using (Harness h = new Harness())
        {
            // The setter is looked up with non-public binding and the mode is switched to
            // BlockFilter before any event filter is touched.
            Reflect.Get(h.Component, "ComponentConfiguration").GetType().GetProperty("FilterMode", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .SetValue(Reflect.Get(h.Component, "ComponentConfiguration"), Flag("OperationMode", "BlockFilter"));
            // Event filters exist as soon as the block is built, so index 0 is there without any
            // create call.
            object eventFilter = ((IList)Reflect.Get(h.Model, "EventFilters"))[0];
            IConfiguredEvent configured = (IConfiguredEvent)Reflect.Get(eventFilter, "ConfigEvent");

            Reflect.Call(h.Model, "EnableFilter", eventFilter, Flag("ActivationFlag", "Enabled"));
            Assert.Contains(configured, h.Hook.Checker.Events);
            // Ignored must pull the event out of the hook just as Disabled does.
            Reflect.Call(h.Model, "EnableFilter", eventFilter, Flag("ActivationFlag", "Ignored"));
            Assert.DoesNotContain(configured, h.Hook.Checker.Events);
        }
    }

    [Fact]
    public void Help_AsksTheHostForItsTopic()
    {
        using (Harness h = new Harness())
        {
            Reflect.Call(h.Component, "ShowHelpPage");
            // HelpTopics records each topic the host was asked for; the newest entry must match
            // the block's topic.
            Assert.Equal(27237u, h.App.HelpTopics.Last());
        }
    }

    [Fact]
    public void SavedBlock_LoadsWithItsFilters()
    {
        using (Harness h = new Harness())
        {
            Reflect.Call(h.Model, "CreateRawFrameFilter", 0x321, 1);
            // The loaded proxy is a second block that the harness does not own, so it is disposed
            // here.
            ApplicationProxy loaded = HostPart.SaveAndLoad(h.Block);
            IList frames = (IList)Reflect.Get(Reflect.Get(Reflect.Get(loaded, "mComponent"), "Model"), "FrameFilters");
            Assert.Equal(1, frames.Count);
            // The reloaded filter keeps the raw ID it was saved with.
            Assert.Equal(0x321u, ((IConfiguredCANFrame)Reflect.Get(frames[0], "ConfigEvent")).ID);
            loaded.Dispose();
        }
    }

    /// <summary>What another window hands over when the user drags symbols onto a grid.</summary>
    private static DataObject Dragged(SymbolSelectionItem item)
    {
        // The list is handed to DragAndDrop, which keeps the resulting data object as LastDragData
        // for the drop.
        JaldaNex.DataExchange.IExchangeDataList list = JaldaNex.DataExchange.DataExchangeFactory.CreateExchangeDataList();
        list.AddSymbolicData(item, null);
        JaldaNex.DataExchange.DragAndDrop.DragDataList(list);
        return JaldaNex.DataExchange.DragAndDrop.LastDragData;
    }

    private static void Drop(object grid, string control, DataObject data)
    {
        // The drag offers Copy but starts with no effect; DragOver must set Copy or the assertion
        // stops the drop.
        DragEventArgs e = new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.None);
        // The grid's handlers are called directly with the control suffix, for example
        // mGridControlFrames_DragOver.
        Reflect.Call(grid, "mGridControl" + control + "_DragOver", null, e);
        Assert.Equal(DragDropEffects.Copy, e.Effect);
        Reflect.Call(grid, "mGridControl" + control + "_DragDrop", null, e);
    }

    [Fact]
    public void DroppedFrameAndECUBecomeFilters()
    {
        using (Harness h = new Harness())
        {
            // A frame symbol goes onto the frames grid and an ECU symbol onto the ECU grid; each
            // must turn into a configured event.
            Drop(Reflect.Get(h.Control, "mFrameFilterControl"), "Frames", Dragged(new SymbolSelectionItem { BusType = BusType.CAN, ItemType = SymbolItemType.Frame, Name = "EngineData", DatabaseName = "Powertrain", NetworkName = "CAN1" }));
            Drop(Reflect.Get(h.Control, "mECUFilterControl"), "ECUs", Dragged(new SymbolSelectionItem { BusType = BusType.CAN, ItemType = SymbolItemType.ECU, NodeName = "Gateway", DatabaseName = "Powertrain", NetworkName = "CAN1" }));

            Assert.Equal("EngineData", h.Hook.Checker.Events.OfType<IConfiguredCANFrame>().Single().Name);
            Assert.Equal("Gateway", h.Hook.Checker.Events.OfType<IConfiguredCANECU>().Single().Name);

            // Dragged out again, the frame filter goes to the other window as a message symbol.
            MethodInfo drag = typeof(ApplicationProxy).Assembly.GetType("JaldaNex.CAN.FilterBlock.DataExchangeServer").GetMethod("DragFrameData", BindingFlags.Static | BindingFlags.NonPublic);
            // The row list is created with the exact parameter type of DragFrameData, so the call
            // binds without conversion.
            IList rows = (IList)Activator.CreateInstance(drag.GetParameters()[0].ParameterType);
            rows.Add(h.Frames[0]);
            drag.Invoke(null, new[] { rows, h.Component });
            // The drag data holds the exchange list under this format name; its message item
            // carries the frame's name.
            var list = (JaldaNex.DataExchange.ExchangeDataList)JaldaNex.DataExchange.DragAndDrop.LastDragData.GetData("JaldaNex.DataExchange.List");
            Assert.Equal("EngineData", list.Items.Single(i => i.ItemType == SymbolItemType.Message).Name);
        }
    }

    [Fact]
    public void ColumnDialogHidesTheUncheckedColumn()
    {
        using (Harness h = new Harness())
        {
            object frames = Reflect.Get(h.Control, "mFrameFilterControl");
            IList columns = (IList)Reflect.Call(frames, "GetColumns");
            // The first visible column; the dialog's list is expected to show the columns in the
            // same order, so the same index names it there.
            int shown = columns.Cast<object>().ToList().FindIndex(c => (bool)Reflect.Get(c, "Visible"));
            // The column dialog is modal, so the command below blocks; this Idle handler runs
            // inside the dialog's message loop to answer it.
            EventHandler idle = null;
            idle = delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "ColumnConfigurationWindow");
                // Idle can fire before the dialog is shown; the handler waits for a visible
                // ColumnConfigurationWindow.
                if (dialog == null)
                    return;
                // Unhooked first so the dialog is answered once and later Idle events do nothing.
                Application.Idle -= idle;
                ((ListView)Reflect.Get(dialog, "mListView")).Items[shown].Checked = false;
                ((Button)Reflect.Get(dialog, "mButtonOK")).PerformClick();
            };
            // Subscribed before Execute, because Execute returns only after the dialog has closed.
            Application.Idle += idle;

            Reflect.Call(Reflect.Get(frames, "mCmdColumnConfig"), "Execute", null, EventArgs.Empty);

            // The column list was fetched before the dialog ran, so the same column object must
            // now be hidden.
            Assert.False((bool)Reflect.Get(columns[shown], "Visible"));
        }
    }
}

/// <summary>
/// Edits filters through their property objects, follows an overview link and reacts to a database
/// change, each test owning its block through Owner.
/// </summary>
public class FilterBlockEditTests
{
    /// <summary>Disposes the block at the end, as the host does.</summary>
    private sealed class Owner : IDisposable
    {
        /// <summary>
        /// The block is kept only to be disposed; tests build it themselves so they can choose the
        /// host's databases.
        /// </summary>
        private readonly ApplicationProxy mBlock;

        public Owner(ApplicationProxy block)
        {
            mBlock = block;
        }

        public void Dispose()
        {
            mBlock.Dispose();
        }
    }

    /// <summary>The property of a filter as the properties grid shows it.</summary>
    private static object Property(object filter, string type)
    {
        // Single fails if the filter lists no property of that type name or lists it twice.
        return ((IEnumerable)Reflect.Call(filter, "GetProperties")).Cast<object>().Single(p => p.GetType().Name == type);
    }

    private static void Edit(object filter, string type, string text)
    {
        object property = Property(filter, type);
        // Value is set as text, so the property must parse it as the grid would do with typed
        // input.
        property.GetType().GetProperty("Value").SetValue(property, text);
    }

    [Fact]
    public void EditedPropertiesChangeTheFilters()
    {
        // the ECU's database is assigned to both channels
        CanApplication app = new CanApplication(2, new List<string> { "Powertrain.dbc", "Powertrain.dbc" });
        ApplicationProxy block = new ApplicationProxy(app);
        using (new Owner(block))
        {
            object model = Reflect.Get(Reflect.Get(block, "mComponent"), "Model");
            // A raw frame on channel 1 and an ECU from database symbols, each edited below.
            Reflect.Call(model, "CreateRawFrameFilter", 0x10, 1);
            Reflect.Call(model, "CreateECUFilter", "Gateway", "Powertrain", "CAN1");
            object frame = ((IList)Reflect.Get(model, "FrameFilters"))[0];
            object ecu = ((IList)Reflect.Get(model, "ECUFilters"))[0];

            Edit(frame, "FrameFilterPropertyID", "200");
            Edit(frame, "FrameFilterPropertyChannel", "2");
            // The ID property reads its text in the filter's current number base: "200" becomes
            // 0x200 in hex mode and 200 otherwise.
            Assert.Equal((bool)Reflect.Get(frame, "HexDecMode") ? 0x200u : 200u, ((IConfiguredCANFrame)Reflect.Get(frame, "ConfigEvent")).ID);
            // The channel property shows the new channel after the edit.
            Assert.Equal("2", Reflect.Get(Property(frame, "FrameFilterPropertyChannel"), "Value"));

            Assert.False((bool)Reflect.Get(Property(ecu, "ECUFilterPropertyChannel"), "ReadOnly"));
            Edit(ecu, "ECUFilterPropertyChannel", "2");
            // After the edit the ECU filter sits on channel 2.
            Assert.Equal(2, (int)Reflect.Get(ecu, "Channel"));
            // The text "no" turns the ECU filter off.
            Edit(ecu, "ECUFilterPropertyEnabled", "no");
            Assert.False((bool)Reflect.Get(ecu, "Enabled"));
        }
    }

    [Fact]
    public void OverviewLinkJumpsToItsTab()
    {
        CanApplication app = new CanApplication(2, new List<string>());
        ApplicationProxy block = new ApplicationProxy(app);
        using (new Owner(block))
        using (Form host = new Form())
        {
            // The control is docked in a shown Form so the overview grid is laid out and has rows.
            Control main = block.Control;
            main.Dock = DockStyle.Fill;
            host.Controls.Add(main);
            host.Show();
            Application.DoEvents();

            object overview = Reflect.Get(main, "mOverviewControl");
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(overview, "mGridView");
            // The overview lists three rows; the row with handle 1 leads to the ECU tab.
            Assert.Equal(3, view.RowCount);
            view.FocusedRowHandle = 1;
            // The link handler follows the focused row, so the row is focused first.
            Reflect.Call(overview, "mInPlaceEditLink_Click", null, EventArgs.Empty);
            TabControl tabs = (TabControl)Reflect.Get(main, "mTabControl");
            Assert.Same(Reflect.Get(main, "mTabPageECUs"), tabs.SelectedTab);
            // Removed before the Form is disposed, so only Owner disposes the block's control.
            host.Controls.Remove(main);
        }
    }

    [Fact]
    public void DatabaseChangeRefreshesTheFilters()
    {
        CanApplication app = new CanApplication(2, new List<string>());
        ApplicationProxy block = new ApplicationProxy(app);
        using (new Owner(block))
        {
            object model = Reflect.Get(Reflect.Get(block, "mComponent"), "Model");
            Reflect.Call(model, "CreateDatabaseFrameFilter", new SymbolSelectionItem { Name = "EngineData", NodeName = "Engine", DatabaseName = "Powertrain", NetworkName = "CAN1" });
            object frame = ((IList)Reflect.Get(model, "FrameFilters"))[0];
            // The configured frame is taken by its concrete type so its name can be changed, as a
            // reloaded database would change it.
            CanConfiguredFrame configured = (CanConfiguredFrame)Reflect.Get(frame, "ConfigEvent");
            Assert.Equal("EngineData", Reflect.Get(frame, "Name"));

            // the host loads another version of the database: the frame has a new name there
            configured.Name = "EngineData2";
            ((HostStart.Lin.HostDatabase)app.Database).RaiseDatabaseChanged();
            // Raising the change must make the filter read the name anew from its configured
            // frame.
            Assert.Equal("EngineData2", Reflect.Get(frame, "Name"));
        }
    }
}

/// <summary>
/// Drives the block as a user does in a shown window over two test databases: dialogs, property
/// panes, the View menu, grouping and selection.
/// </summary>
public class FilterBlockWindowTests
{
    /// <summary>
    /// The Data folder sits beside the test assembly, where the test databases are.
    /// </summary>
    private static readonly string Data = Path.Combine(Path.GetDirectoryName(typeof(FilterBlockWindowTests).Assembly.Location), "Data");

    /// <summary>The block over the test databases (Body on CAN 1, Comfort on CAN 2), shown in a host window as HostStart.exe 008 shows it.</summary>
    private sealed class Window : IDisposable
    {
        public readonly CanApplication App = new CanApplication(2, new List<string> { Path.Combine(Data, "Body.dbc"), Path.Combine(Data, "Comfort.dbc") });
        public readonly ApplicationProxy Block;
        public readonly Control Main;
        /// <summary>
        /// A fixed size gives the grids room, so the cells the tests click are on screen.
        /// </summary>
        private readonly Form mHost = new Form { Width = 900, Height = 600 };

        public Window()
        {
            Block = new ApplicationProxy(App);
            Main = Block.Control;
            Main.Dock = DockStyle.Fill;
            mHost.Controls.Add(Main);
            mHost.Show();
            // DoEvents lets the shown window create its handles and lay out its controls before a
            // test starts.
            Application.DoEvents();
        }

        public IEnumerable<IConfiguredEvent> Events
        {
            // The checker of the newest hook, read anew on each access.
            get { return App.Hooks.Last().Checker.Events; }
        }

        public void Execute(string view, string command)
        {
            // Looks up the view control, then the named command on it, and runs that command as if
            // it were clicked.
            Reflect.Call(Reflect.Get(Reflect.Get(Main, view), command), "Execute", null, EventArgs.Empty);
        }

        public void Dispose()
        {
            // The block's control is taken out of the Form first, so disposing the Form leaves it
            // for Block.Dispose.
            mHost.Controls.Remove(Main);
            mHost.Dispose();
            Block.Dispose();
        }
    }

    /// <summary>Answers the next modal dialog of type T; one left open is cancelled.</summary>
    private static void Answer<T>(Action<T> answer) where T : Form
    {
        Dialogs.OnDialog<T>(form =>
        {
            try
            {
                // The answer may throw; finally still closes the dialog, so a failing test does
                // not hang in the modal loop.
                answer(form);
            }
            finally
            {
                // Only a dialog still shown with no result is cancelled; one the answer already
                // closed is left alone.
                if (form.Visible && form.DialogResult == DialogResult.None)
                    form.DialogResult = DialogResult.Cancel;
            }
        });
    }

    private static void Pick(string name)
    {
        Answer<Vector.SymbolSelection.Controls.SymbolSelectionDialog>(dialog =>
        {
            ListBox list = (ListBox)Reflect.Get(dialog, "mList");
            // First throws if no listed symbol has this name, so a missing symbol fails fast.
            list.SelectedItem = list.Items.Cast<SymbolSelectionItem>().First(i => i.Name == name);
            dialog.DialogResult = DialogResult.OK;
        });
    }

    [Fact]
    public void RawIdOnChannel2AndRangeOnAnyChannel_AreAdded()
    {
        using (Window w = new Window())
        {
            // Registered before the command, because the command opens the dialog modally.
            Answer<AddRawFrameFilterWindow>(dialog =>
            {
                ((TextBox)Reflect.Get(dialog, "mTextBoxID")).Text = "123";
                ((ComboBox)Reflect.Get(dialog, "mComboBoxChannel")).SelectedItem = "2";
                ((Button)Reflect.Get(dialog, "mButtonOK")).PerformClick();
            });
            w.Execute("mFrameFilterControl", "mCmdAddRawFrameFilter");
            Answer<AddIDRangeFilterWindow>(dialog =>
            {
                ComboBox channels = (ComboBox)Reflect.Get(dialog, "mComboBoxChannel");
                // The last channel item is expected to give the wildcard channel, as asserted
                // below.
                channels.SelectedIndex = channels.Items.Count - 1;
                ((Button)Reflect.Get(dialog, "mButtonOK")).PerformClick();
            });
            w.Execute("mFrameFilterControl", "mCmdAddIDRangeFilter");

            Assert.Equal(2u, w.Events.OfType<IConfiguredCANFrame>().Single().ChannelNumber);
            // The range was not put on one channel, so its event carries the wildcard value.
            Assert.Equal((uint)ApplicationChannel.CHANNEL_WILDCARD, w.Events.OfType<IConfiguredCANIDRange>().Single().ChannelNumber);
        }
    }

    [Fact]
    public void FrameAndECUAreAddedFromTheDatabase()
    {
        using (Window w = new Window())
        {
            // Each Pick answers only the next symbol dialog, so it goes just before its own
            // command.
            Pick("WiperStatus");
            w.Execute("mFrameFilterControl", "mCmdAddFromDatabase");
            Pick("Dashboard");
            w.Execute("mECUFilterControl", "mCmdAddFromDatabase");

            CanConfiguredFrame frame = w.Events.OfType<CanConfiguredFrame>().Single();
            Assert.Equal("BodyModule", frame.SendNode);
            // 801 and the send node come from the Body database, not from the test.
            Assert.Equal(801u, frame.ID);
            Assert.Equal("Dashboard", w.Events.OfType<IConfiguredCANECU>().Single().Name);
        }
    }

    [Fact]
    public void FrameOfTheSecondDatabaseIsFilteredOnItsChannel()
    {
        using (Window w = new Window())
        {
            Pick("SeatPosition");
            w.Execute("mFrameFilterControl", "mCmdAddFromDatabase");

            CanConfiguredFrame frame = w.Events.OfType<CanConfiguredFrame>().Single();
            // SeatPosition comes from the second database, so its frame must be on channel 2.
            Assert.Equal(1296u, frame.ID);
            Assert.Equal(2u, frame.ChannelNumber);
        }
    }

    /// <summary>Clicks the value of a property in the property pane as a user does (the pane's row must be what is under the
    /// pointer), edits it in the editor that opens and leaves the cell.</summary>
    private static void EditInPane(Window w, string view, string pane, string property, Action<DevExpress.XtraEditors.BaseEdit> edit)
    {
        Application.DoEvents();
        var grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(Reflect.Get(w.Main, view), pane);
        var gridView = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
        // Finds the single pane row whose object has the property's type name; Single fails if it
        // is absent.
        int row = Enumerable.Range(0, gridView.RowCount).Single(r => gridView.GetRow(r).GetType().Name == property);
        // Each column's Tag carries its GridColumn; only the visible value column is clicked.
        DataGridViewColumn value = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Visible && ((DevExpress.XtraGrid.Columns.GridColumn)c.Tag).Name == "colValue");
        // GridRowOf turns the view's row into the grid row that GetCellDisplayRectangle expects.
        System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(value.Index, (int)Reflect.Call(gridView, "GridRowOf", row), false);
        System.Drawing.Point point = new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
        // The point goes to screen and back to the parent's coordinates; the grid must be the
        // child there, or a real click would miss it.
        Assert.Same(grid, grid.Parent.GetChildAtPoint(grid.Parent.PointToClient(grid.PointToScreen(point))));

        // A full left press and release on the cell opens its editor, which is then active on the
        // view.
        Reflect.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
        Reflect.Call(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
        edit(gridView.ActiveEditor);
        // Closing the editor takes the value into the property and ends the edit.
        gridView.CloseEditor();
    }

    [Fact]
    public void FramePaneTakesTheId()
    {
        using (Window w = new Window())
        {
            Pick("SeatPosition");
            w.Execute("mFrameFilterControl", "mCmdAddFromDatabase");
            object filter = ((IList)Reflect.Get(Reflect.Get(Reflect.Get(w.Block, "mComponent"), "Model"), "FrameFilters"))[0];

            EditInPane(w, "mFrameFilterControl", "mGridControlFrameProperties", "FrameFilterPropertyID", editor => editor.EditValue = "1300");

            // As with typed properties, "1300" counts as hex in hex mode and as decimal otherwise.
            Assert.Equal((bool)Reflect.Get(filter, "HexDecMode") ? 0x1300u : 1300u, w.Events.OfType<CanConfiguredFrame>().Single().ID);
        }
    }

    [Fact]
    public void FramePaneIdAndTabKeepsTheIdAndFocusesTheNextValue()
    {
        using (Window w = new Window())
        {
            Pick("SeatPosition");
            w.Execute("mFrameFilterControl", "mCmdAddFromDatabase");
            object filter = ((IList)Reflect.Get(Reflect.Get(Reflect.Get(w.Block, "mComponent"), "Model"), "FrameFilters"))[0];
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)Reflect.Get(Reflect.Get(w.Main, "mFrameFilterControl"), "mGridControlFrameProperties")).MainView;

            // the pane's ID, then Tab: the part lists its properties anew as the ID is taken
            EditInPane(w, "mFrameFilterControl", "mGridControlFrameProperties", "FrameFilterPropertyID", editor =>
            {
                editor.EditValue = "40";
                // Tab goes through the mask box's key handling, as a pressed key would, while the
                // editor is still open.
                Reflect.Call(((DevExpress.XtraEditors.TextEdit)editor).MaskBox, "ProcessDialogKey", Keys.Tab);
            });

            Assert.Equal((bool)Reflect.Get(filter, "HexDecMode") ? 0x40u : 40u, w.Events.OfType<CanConfiguredFrame>().Single().ID);
            // Although the properties were listed anew, focus moves on to the next property, the
            // channel, and stays in the value column.
            Assert.Equal("FrameFilterPropertyChannel", view.GetRow(view.FocusedRowHandle).GetType().Name);
            Assert.Equal("colValue", view.FocusedColumn.Name);
        }
    }

    [Fact]
    public void ECUPaneTakesTheDirection()
    {
        using (Window w = new Window())
        {
            Pick("SeatModule");
            w.Execute("mECUFilterControl", "mCmdAddFromDatabase");
            ((TabControl)Reflect.Get(w.Main, "mTabControl")).SelectedTab = (TabPage)Reflect.Get(w.Main, "mTabPageECUs");
            object filter = ((IList)Reflect.Get(Reflect.Get(Reflect.Get(w.Block, "mComponent"), "Model"), "ECUFilters"))[0];
            // The message value before the edit, compared below to show the direction change
            // reached the hook.
            uint message = w.Events.OfType<CanConfiguredECU>().Single().Message;
            string picked = null;

            EditInPane(w, "mECUFilterControl", "mGridControlECUProperties", "ECUFilterPropertyMessages", editor =>
            {
                var combo = (DevExpress.XtraEditors.ComboBoxEdit)editor;
                // The last direction in the combo is picked and its text kept, to compare with the
                // filter's Direction.
                combo.SelectedIndex = combo.Properties.Items.Count - 1;
                picked = (string)combo.EditValue;
            });

            Assert.Equal(picked, Reflect.Get(filter, "Direction"));
            Assert.NotEqual(message, w.Events.OfType<CanConfiguredECU>().Single().Message);
        }
    }

    [Fact]
    public void FramesViewMenuHoldsGroupAndColumnCommands()
    {
        using (Window w = new Window())
        {
            // Fills the View menu for the active view; the items carry the commands' Name texts.
            Reflect.Call(w.Main, "UpdateViewMenuItems");
            ToolStripDropDownButton menu = (ToolStripDropDownButton)Reflect.Get(w.Main, "mToolStripDropDownButtonView");
            object frames = Reflect.Get(w.Main, "mFrameFilterControl");
            List<string> texts = menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToList();
            Assert.Contains((string)Reflect.Get(Reflect.Get(frames, "mCmdGroupChannel"), "Name"), texts);
            Assert.Contains((string)Reflect.Get(Reflect.Get(frames, "mCmdColumnConfig"), "Name"), texts);
        }
    }

    [Fact]
    public void FramesViewMenuGroupsByChannelAtOnceAndGroupNoneShowsTheFlatList()
    {
        using (Window w = new Window())
        {
            object model = Reflect.Get(Reflect.Get(w.Block, "mComponent"), "Model");
            // One frame on channel 1 and one on channel 2, so grouping by channel gives two
            // groups.
            Reflect.Call(model, "CreateRawFrameFilter", 0x10, 1);
            Reflect.Call(model, "CreateRawFrameFilter", 0x20, 2);
            object frames = Reflect.Get(w.Main, "mFrameFilterControl");
            DataGridView grid = (DataGridView)Reflect.Get(frames, "mGridControlFrames");
            Reflect.Call(w.Main, "UpdateViewMenuItems");
            ToolStripDropDownButton menu = (ToolStripDropDownButton)Reflect.Get(w.Main, "mToolStripDropDownButtonView");
            Func<string, ToolStripItem> item = command => menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == (string)Reflect.Get(Reflect.Get(frames, command), "Name"));

            item("mCmdGroupChannel").PerformClick();
            // Grouped by channel the grid shows 2 group rows plus 2 frame rows, so 4 rows.
            Assert.Equal(4, grid.Rows.Count);
            // Painting the grouped grid makes any drawing failure show up as an exception.
            grid.DrawToBitmap(new System.Drawing.Bitmap(grid.Width, grid.Height), grid.ClientRectangle);

            item("mCmdGroupNone").PerformClick();
            // Without groups only the two frame rows remain.
            Assert.Equal(2, grid.Rows.Count);
            grid.DrawToBitmap(new System.Drawing.Bitmap(grid.Width, grid.Height), grid.ClientRectangle);
        }
    }

    [Fact]
    public void FrameClickedThenGroupedByChannelStaysTheSelectedFrame()
    {
        using (Window w = new Window())
        {
            object model = Reflect.Get(Reflect.Get(w.Block, "mComponent"), "Model");
            Reflect.Call(model, "CreateRawFrameFilter", 0x10, 2);
            Reflect.Call(model, "CreateRawFrameFilter", 0x20, 1);
            // The frames sit on channels 2, 1 and 2, so grouping moves them away from the order in
            // which they were created.
            Reflect.Call(model, "CreateRawFrameFilter", 0x30, 2);
            object frames = Reflect.Get(w.Main, "mFrameFilterControl");
            DataGridView grid = (DataGridView)Reflect.Get(frames, "mGridControlFrames");
            // Row 2 is the third filter (0x30) before grouping; column 1 is clicked, as a user
            // would.
            grid.CurrentCell = grid.Rows[2].Cells[1];
            Reflect.Call(w.Main, "UpdateViewMenuItems");
            ToolStripDropDownButton menu = (ToolStripDropDownButton)Reflect.Get(w.Main, "mToolStripDropDownButtonView");
            menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == (string)Reflect.Get(Reflect.Get(frames, "mCmdGroupChannel"), "Name")).PerformClick();

            // Edit > Delete takes the selected rows
            Assert.Same(((IList)Reflect.Get(model, "FrameFilters"))[2], ((IList)Reflect.Call(frames, "GetSelectedItems")).Cast<object>().Single());
        }
    }

    [Fact]
    public void TwoSelectedFramesStaySelectedWhenGroupedByChannel()
    {
        using (Window w = new Window())
        {
            object model = Reflect.Get(Reflect.Get(w.Block, "mComponent"), "Model");
            Reflect.Call(model, "CreateRawFrameFilter", 0x10, 2);
            Reflect.Call(model, "CreateRawFrameFilter", 0x20, 1);
            Reflect.Call(model, "CreateRawFrameFilter", 0x30, 2);
            object frames = Reflect.Get(w.Main, "mFrameFilterControl");
            DataGridView grid = (DataGridView)Reflect.Get(frames, "mGridControlFrames");
            // Rows 0 and 1 are selected: the filters with 0x10 and 0x20, which land in different
            // channel groups.
            grid.CurrentCell = grid.Rows[0].Cells[1];
            grid.Rows[1].Selected = true;
            w.Execute("mFrameFilterControl", "mCmdGroupChannel");

            IList filters = (IList)Reflect.Get(model, "FrameFilters");
            // Ordered by model index so the check does not depend on the order in which the grid
            // returns the selection.
            Assert.Equal(new[] { filters[0], filters[1] }, ((IList)Reflect.Call(frames, "GetSelectedItems")).Cast<object>().OrderBy(filters.IndexOf));
        }
    }

    [Fact]
    public void OneClickOnTheFocusedEnabledCheckDisablesBothSelectedFrames()
    {
        using (Window w = new Window())
        {
            object model = Reflect.Get(Reflect.Get(w.Block, "mComponent"), "Model");
            Reflect.Call(model, "CreateRawFrameFilter", 0x10, 1);
            Reflect.Call(model, "CreateRawFrameFilter", 0x20, 1);
            object frames = Reflect.Get(w.Main, "mFrameFilterControl");
            DataGridView grid = (DataGridView)Reflect.Get(frames, "mGridControlFrames");
            grid.CurrentCell = grid.Rows[0].Cells[1];
            grid.Rows[1].Selected = true;

            // Tags are compared by reference to find the grid column bound to the view's
            // colEnabled.
            DataGridViewColumn enabled = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(frames, "colEnabled"));
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(enabled.Index, 0, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            Reflect.Call(grid, "OnMouseDown", click);
            // One click on row 0's check box, with row 1 also selected, must turn both filters
            // off.
            Reflect.Call(grid, "OnMouseUp", click);

            Assert.All(((IList)Reflect.Get(model, "FrameFilters")).Cast<object>(), filter => Assert.False((bool)Reflect.Get(filter, "Enabled")));
        }
    }

    [Fact]
    public void FrameHeaderRightClickShowsNoColumnMenu()
    {
        using (Window w = new Window())
        {
            object frames = Reflect.Get(w.Main, "mFrameFilterControl");
            DataGridView grid = (DataGridView)Reflect.Get(frames, "mGridControlFrames");
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(frames, "mGridViewFrames");
            List<DevExpress.XtraGrid.Menu.GridViewMenu> menus = new List<DevExpress.XtraGrid.Menu.GridViewMenu>();
            view.PopupMenuShowing += (sender, e) => menus.Add(e.Menu);

            // Row index -1 is the header row, so this is the header cell of the first column.
            System.Drawing.Rectangle header = grid.GetCellDisplayRectangle(0, -1, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0);
            Reflect.Call(grid, "OnMouseDown", click);
            Reflect.Call(grid, "OnMouseUp", click);
            // The popup event must fire exactly once and carry no menu.
            Assert.Null(Assert.Single(menus));
        }
    }

    [Fact]
    public void BusEventRowsShowAndTheirStateChanges()
    {
        using (Window w = new Window())
        {
            TabControl tabs = (TabControl)Reflect.Get(w.Main, "mTabControl");
            // The events tab is shown and laid out first, so its grid has rows to select.
            tabs.SelectedTab = (TabPage)Reflect.Get(w.Main, "mTabPageEvents");
            Application.DoEvents();
            object events = Reflect.Get(w.Main, "mEventFilterControl");
            DataGridView grid = (DataGridView)Reflect.Get(events, "mGridControlEvents");
            // The first event row is made current, so the Disable command acts on it.
            grid.CurrentCell = grid.Rows[0].Cells[1];

            w.Execute("mEventFilterControl", "mCmdDisable");
            object filter = ((IList)Reflect.Get(Reflect.Get(Reflect.Get(w.Block, "mComponent"), "Model"), "EventFilters"))[0];
            object state = Reflect.Get(filter, "Enabled");
            // The filter's Enabled state object must now hold Disabled.
            Assert.Equal(Enum.Parse(typeof(ApplicationProxy).Assembly.GetType("JaldaNex.CAN.FilterBlock.ActivationFlag"), "Disabled"), Reflect.Get(state, "Value"));
            // The grid's first cell shows the same text as the state object.
            Assert.Equal(state.ToString(), grid.Rows[0].Cells[0].FormattedValue);
        }
    }
}
