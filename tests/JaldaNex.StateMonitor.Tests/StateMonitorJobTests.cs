/*
 * Exercises the state monitor window end to end through its private handlers and fields. Each test
 * builds a Harness, with or without the LIN database at Ldf, adds items through the component or
 * the symbol dialog, and drives controls by calling handlers through Reflect. Dialogs.OnDialog
 * registers a callback for a dialog type before the call that opens that dialog, so the callback
 * fills in or cancels the dialog when it appears. Samples go in through Record and reach the
 * component only after Buffer.PollData. CheckLayout is the shared geometry check used by the
 * layout tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart;
using JaldaNex;
using JaldaNex.StateMonitor;
using JaldaNex.StateMonitor.Controls;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitorServices;
using Xunit;

/// <summary>
/// The jobs of the window on the items a user adds (a LIN database of the configuration, a system variable).
/// </summary>
public class StateMonitorJobTests
{
    /// <summary>
    /// Full path of the LIN description file kept in a Data folder beside the test assembly; tests
    /// that pick database signals, frames or nodes pass it to the Harness.
    /// </summary>
    private static readonly string Ldf = Path.Combine(Path.GetDirectoryName(typeof(StateMonitorJobTests).Assembly.Location), "Data", "body.ldf");

    /// <summary>
    /// Registers a callback for the next symbol selection dialog: every list entry for which the
    /// predicate is true is selected, then the dialog closes with OK. Call it before the method
    /// that opens the dialog.
    /// </summary>
    private static void PickInSymbolDialog(Func<SymbolSelectionItem, bool> which)
    {
        Dialogs.OnDialog<Vector.SymbolSelection.Controls.SymbolSelectionDialog>(d =>
        {
            ListBox list = (ListBox)Reflect.Get(d, "mList");
            // The matching entries are copied into a list before any are selected, so the
            // selection loop does not iterate the live Items query.
            foreach (SymbolSelectionItem item in list.Items.Cast<SymbolSelectionItem>().Where(which).ToList())
                list.SelectedItems.Add(item);
            d.DialogResult = DialogResult.OK;
        });
    }

    /// <summary>
    /// Reaches the legend control through two private fields, first the navigator control of the
    /// main window, then its mLegend field.
    /// </summary>
    private static object Legend(Harness h)
    {
        object navigator = Reflect.Get(h.Main, "mNavigatorControl");
        return Reflect.Get(navigator, "mLegend");
    }

    /// <summary>
    /// Defines a system variable in the Engine namespace and adds it as a monitored item through
    /// the symbolic data path. It returns the last configured object, so the new item is taken to
    /// be appended at the end of the list.
    /// </summary>
    private static IMonitoredSignal AddSystemVariable(Harness h, string name)
    {
        ZenraRo.SystemVariables.ISystemVariable variable = h.App.SystemVariables.Define("Engine", name, 0, "");
        // The selection entry carries only the item type, the short name and the full name, which
        // come from the variable just defined, e.g. Gear and its full name Engine::Gear.
        h.Monitor.Component.AddVariablesFromSymbolicData(new ArrayList { new SymbolSelectionItem { ItemType = SymbolItemType.SysVar, Name = variable.Name, FullName = variable.FullName } }, true);
        return h.Monitor.Component.ConfiguredObjects.Last();
    }

    private static void Record(Harness h, IMonitoredSignal item, long timeNs, long value)
    {
        // Builds a sample whose time is in nanoseconds and passes the same value for both value
        // arguments with no flags. The component does not see it until Buffer.PollData runs.
        h.App.StateMonitorBuffer.Record(item.ConfiguredValueObject, new SamplingValue(timeNs, value, value, SamplingValue.ValueOptions.FlagNone));
    }

    /// <summary>
    /// A click on a button of the window's toolbar.
    /// </summary>
    private static void ClickToolbar(Harness h, string button)
    {
        // Calls the main window's private ItemClicked handler with the tool strip item held in the
        // named field, as if that toolbar button were clicked.
        Reflect.Call(h.Main, "mToolStrip_ItemClicked", null, new ToolStripItemClickedEventArgs((ToolStripItem)Reflect.Get(h.Main, button)));
    }

    /// <summary>
    /// Adds one item of each of five kinds and expects them back in the order they were added.
    /// </summary>
    [Fact]
    public void SignalFrameEcuIdRangeAndNetworkAreAddedFromTheMenus()
    {
        using (Harness h = new Harness(Ldf))
        {
            var component = h.Monitor.Component;
            // Each PickInSymbolDialog call is paired with the Add call right after it, which opens
            // the dialog the callback answers.
            PickInSymbolDialog(i => i.SignalName == "WindowPos");
            component.AddSignals();
            // A null signal name keeps only the entry for the LightControl frame itself, not the
            // entries for its signals.
            PickInSymbolDialog(i => i.MessageName == "LightControl" && i.SignalName == null);
            component.AddSymbolicMessages();
            // The node selection is passed straight to the private handler for applied ECUs, so no
            // dialog is opened for it.
            Reflect.Call(component, "OnSelectedECUsApplied", new ArrayList { new SymbolSelectionItem { NodeName = "Door", DatabaseName = "body" } });
            // The raw message dialog gets the ID range as text; the later assert expects 0x100 and
            // 0x10F as the bounds.
            Dialogs.OnDialog<JaldaNex.StateMonitor.Controls.CAN.RawMessageConfigurationDlg>(d =>
            {
                ((TextBox)Reflect.Get(d, "mTextBoxIDs")).Text = "0x100-0x10F";
                ((Button)Reflect.Get(d, "mButtonOK")).PerformClick();
            });
            component.AddRawMessage();
            // The network dialog is accepted without changes, so the channel of 1 in the last
            // assert comes from what the dialog shows when it opens.
            Dialogs.OnDialog<JaldaNex.StateMonitor.Controls.CAN.NetworkConfigurationDlg>(d => ((Button)Reflect.Get(d, "mButtonOK")).PerformClick());
            component.AddNetwork();

            var items = component.ConfiguredObjects.ToList();
            Assert.Equal(5, items.Count);
            Assert.Equal("WindowPos", ((IConfiguredDBSignal)items[0].ConfiguredValueObject).DBSignal.Name);
            Assert.Equal("LightControl", ((IConfiguredCANFrame)items[1].ConfiguredValueObject).Name);
            Assert.Equal("Door", ((IConfiguredCANECU)items[2].ConfiguredValueObject).Name);
            IConfiguredCANIDRange range = (IConfiguredCANIDRange)items[3].ConfiguredValueObject;
            // Bounds and channel are compared as one array: 0x100 is 256 and 0x10F is 271, on
            // channel 1.
            Assert.Equal(new uint[] { 0x100, 0x10F, 1 }, new[] { range.ID1, range.ID2, range.ChannelNumber });
            Assert.Equal(1u, ((IConfiguredEventType)items[4].ConfiguredValueObject).ChannelNumber);
        }
    }

    /// <summary>
    /// Reorders items through the list, then changes the value mode and removes an item through the
    /// legend context menu.
    /// </summary>
    [Fact]
    public void LegendRemovesReordersAndSetsTheValueMode()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal first = AddSystemVariable(h, "A");
            IMonitoredSignal second = AddSystemVariable(h, "B");
            var items = h.Monitor.Component.ConfiguredObjects;

            // Moves the entry at index 1 to index 0, so [A, B] becomes [B, A] and row 1 of the
            // legend now shows A.
            items.MoveItems(0, new[] { 1 });
            Assert.Same(second, items[0]);

            object legend = Legend(h);
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(legend, "mGridViewItems");
            // Runs pending window messages so the grid shows the reordered rows before rows are
            // selected in it.
            Application.DoEvents();
            view.ClearSelection();
            view.SelectRow(1);
            var valueMode = (ToolStripMenuItem)Reflect.Get(legend, "mTSMenuItemValueMode");
            // The opening handler runs before the value mode submenu is read, so the code depends
            // on it to build the mode entries for the selected row.
            Reflect.Call(legend, "mContextMenuStrip_Opening", null, new System.ComponentModel.CancelEventArgs());
            // Takes the first mode that differs from A's current mode, so the assert after the
            // click can only pass if the mode really changed.
            ToolStripItem raw = valueMode.DropDownItems.Cast<ToolStripItem>().First(i => ((ValueDisplayModePresenter)i.Tag).Mode != first.DisplayMode.Mode);
            Reflect.Call(legend, "mTSMenuItemValueMode_DropDownItemClicked", valueMode, new ToolStripItemClickedEventArgs(raw));
            Assert.Equal(((ValueDisplayModePresenter)raw.Tag).Mode, first.DisplayMode.Mode);

            view.ClearSelection();
            view.SelectRow(1);
            var remove = (ToolStripMenuItem)Reflect.Get(legend, "mTSMenuItemRemove");
            // With row 1 (A) selected again, Remove leaves only B.
            Reflect.Call(legend, "mContextMenuStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(remove));
            Assert.Same(second, items.Single());
        }
    }

    /// <summary>
    /// Drags the third legend row onto the first row and expects [C, A, B].
    /// </summary>
    [Fact]
    public void LegendRowDraggedOntoTheFirstRowMovesThere()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal first = AddSystemVariable(h, "A");
            AddSystemVariable(h, "B");
            IMonitoredSignal third = AddSystemVariable(h, "C");
            object legend = Legend(h);
            var grid = (DataGridView)Reflect.Get(legend, "mGridControlItems");
            Application.DoEvents();

            // a press on the third row, then the drag passes over the second row to the first and drops there
            System.Drawing.Rectangle pressed = grid.GetRowDisplayRectangle(2, false);
            // Mouse down records the hit information in mDownHitInfo, which the drag data object
            // then wraps; the two steps must run in this order.
            Reflect.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, pressed.X + 20, pressed.Y + 5, 0));
            var data = new DataObject(Reflect.Get(legend, "mDownHitInfo"));
            Reflect.Call(legend, "mGridControlItems_DragEnter", grid, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
            // Drag events carry screen coordinates, so a point 20 pixels right of and 5 pixels
            // below the row's top-left corner is converted with PointToScreen.
            Func<int, DragEventArgs> over = row =>
            {
                System.Drawing.Rectangle bounds = grid.GetRowDisplayRectangle(row, false);
                System.Drawing.Point point = grid.PointToScreen(new System.Drawing.Point(bounds.X + 20, bounds.Y + 5));
                return new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.None);
            };
            // The drag passes over row 1 before reaching row 0, as a real drag from row 2 would.
            Reflect.Call(legend, "mGridControlItems_DragOver", grid, over(1));
            Reflect.Call(legend, "mGridControlItems_DragOver", grid, over(0));
            Reflect.Call(legend, "mGridControlItems_DragDrop", grid, over(0));

            Assert.Same(third, h.Monitor.Component.ConfiguredObjects[0]);
            Assert.Same(first, h.Monitor.Component.ConfiguredObjects[1]);
        }
    }

    /// <summary>
    /// With rows 1 and 2 (B and C) selected, a press on row 2 drags both; dropping them on row 0
    /// gives [B, C, A], keeping their relative order.
    /// </summary>
    [Fact]
    public void TwoSelectedLegendRowsDraggedOntoTheFirstRowBothMoveThere()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal first = AddSystemVariable(h, "A");
            IMonitoredSignal second = AddSystemVariable(h, "B");
            IMonitoredSignal third = AddSystemVariable(h, "C");
            object legend = Legend(h);
            var grid = (DataGridView)Reflect.Get(legend, "mGridControlItems");
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(legend, "mGridViewItems");
            Application.DoEvents();
            view.ClearSelection();
            view.SelectRow(1);
            view.SelectRow(2);

            // a plain press on the third row of the two selected, dragged onto the first row and dropped there
            System.Drawing.Rectangle pressed = grid.GetRowDisplayRectangle(2, false);
            Reflect.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, pressed.X + 20, pressed.Y + 5, 0));
            var data = new DataObject(Reflect.Get(legend, "mDownHitInfo"));
            Reflect.Call(legend, "mGridControlItems_DragEnter", grid, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
            System.Drawing.Rectangle target = grid.GetRowDisplayRectangle(0, false);
            System.Drawing.Point point = grid.PointToScreen(new System.Drawing.Point(target.X + 20, target.Y + 5));
            Reflect.Call(legend, "mGridControlItems_DragOver", grid, new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.None));
            Reflect.Call(legend, "mGridControlItems_DragDrop", grid, new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.None));

            Assert.Equal(new[] { second, third, first }, h.Monitor.Component.ConfiguredObjects.ToArray());
        }
    }

    [Fact]
    public void CtrlIInTheDiagramAddsTheSignalsPicked()
    {
        using (Harness h = new Harness(Ldf))
        {
            PickInSymbolDialog(i => i.SignalName == "WindowPos");
            Reflect.Call(h.View, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.I));
            Assert.Equal("WindowPos", ((IConfiguredDBSignal)h.Monitor.Component.ConfiguredObjects.Single().ConfiguredValueObject).DBSignal.Name);
        }
    }

    /// <summary>
    /// Delete on the diagram removes the item whose legend row is selected.
    /// </summary>
    [Fact]
    public void DeleteInTheDiagramRemovesTheSelectedSignal()
    {
        using (Harness h = new Harness())
        {
            AddSystemVariable(h, "Gear");
            IMonitoredSignal kept = AddSystemVariable(h, "Load");
            // Lets the legend bind its rows so that a row selection exists when the key arrives.
            Application.DoEvents();
            // the legend keeps the first row (Gear) selected
            Reflect.Call(h.View, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Same(kept, h.Monitor.Component.ConfiguredObjects.Single());
        }
    }

    /// <summary>
    /// The link beside the grid must not overlap it, and clicking it must make the trigger value
    /// column visible.
    /// </summary>
    [Fact]
    public void LegendLinkBesideTheGridShowsTheTriggerColumns()
    {
        using (Harness h = new Harness())
        {
            object legend = Legend(h);
            LinkLabel link = (LinkLabel)Reflect.Get(legend, "mLinkLabelToggleSimpleTriggerView");
            Assert.False(link.Bounds.IntersectsWith(((Control)Reflect.Get(legend, "mGridControlItems")).Bounds));
            Reflect.Call(legend, "mLinkLabelToggleSimpleTriggerView_LinkClicked", link, null);
            Assert.True(((DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(legend, "colTriggValue")).Visible);
        }
    }

    /// <summary>
    /// Records 2 then 5 under an equals-5 trigger; the set-markers button makes one group with one
    /// marker at the time of the 5, and a second press clears all groups.
    /// </summary>
    [Fact]
    public void SetMarkersButtonBuildsTheSignalsMarkersAndASecondPressRemovesThem()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal item = AddSystemVariable(h, "Gear");
            item.LegendPresenter.SimpleTriggerCondition = new SimpleTriggerConditionPresenter(SimpleTriggerCondition.CondEquals);
            item.LegendPresenter.SimpleTriggerValue = "5";
            h.Monitor.InitMeasurement();
            h.Monitor.StartMeasurement();
            Record(h, item, 1000000L, 2);
            Record(h, item, 2000000L, 5);
            // Polling moves the recorded samples into the component buffer before measurement
            // stops.
            h.Monitor.Component.Buffer.PollData();
            h.Monitor.StopMeasurement();
            h.Monitor.EndMeasurement();

            object legend = Legend(h);
            Reflect.Call(legend, "mLinkLabelToggleSimpleTriggerView_LinkClicked", null, null);
            Application.DoEvents();
            var grid = (DataGridView)Reflect.Get(legend, "mGridControlItems");
            // The legend grid's column is matched by a Tag that refers to the colSetMarkers object
            // rather than by name or index.
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(legend, "colSetMarkers"));
            // the button lies at the left of the cell
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column.Index, 0, false);
            // The click lands 4 pixels inside the cell's left edge and at half its height, where
            // the button lies.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 4, cell.Y + cell.Height / 2, 0);
            Reflect.Call(grid, "OnMouseDown", click);
            Reflect.Call(grid, "OnMouseUp", click);

            // Only the sample at 2000000 ns has value 5, so it is the single marker's time.
            Assert.Equal(2000000L, h.App.GetGlobalMarkersService().Groups.Single().Markers.Single().Time);

            // a second press removes them
            Reflect.Call(grid, "OnMouseDown", click);
            Reflect.Call(grid, "OnMouseUp", click);
            Assert.Empty(h.App.GetGlobalMarkersService().Groups);
        }
    }

    /// <summary>
    /// Reads from a system buffer that gives no iterator and checks that the stored samples stay
    /// unchanged and in time order.
    /// </summary>
    [Fact]
    public void BackwardReadWithoutAnIteratorKeepsTheSamplesInTimeOrder()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal item = AddSystemVariable(h, "Gear");
            h.Monitor.InitMeasurement();
            h.Monitor.StartMeasurement();
            Record(h, item, 1000000L, 2);
            Record(h, item, 2000000L, 5);
            h.Monitor.Component.Buffer.PollData();
            h.Monitor.StopMeasurement();
            h.Monitor.EndMeasurement();

            JaldaNex.StateMonitor.Buffers.SamplingSet set = h.Monitor.Component.Buffer[item];
            // Times are taken before the read so the last assert can compare the set before and
            // after.
            long[] times = set.Samplings.Select(v => v.Time).ToArray();
            // The range bounds 0 and 3000000 enclose both recorded times, 1000000 and 2000000.
            set.ReadSystemBufferData(new NoIteratorBuffer(), null, 0L, 3000000L, false, new System.ComponentModel.BackgroundWorker());

            // Times of zero or less are left out, so only the two recorded samples are compared,
            // and they must appear in rising order.
            Assert.Equal(new[] { 1000000L, 2000000L }, times.Where(t => t > 0));
            Assert.Equal(times, set.Samplings.Select(v => v.Time).ToArray());
        }
    }

    /// <summary>
    /// A system buffer that has no iterator for any object.
    /// </summary>
    private sealed class NoIteratorBuffer : IStateMonitorBuffer
    {
        /// <summary>
        /// Adding and removing handlers does nothing, so no handler is ever kept or raised.
        /// </summary>
        public event EventHandler<EventArgs> ClientBufferDestroying { add { } remove { } }
        public long GetCurrentSimulationTimeNS() { return 0L; }
        /// <summary>
        /// Returns null for every object, start time and direction; this is the case the test
        /// checks.
        /// </summary>
        public IValueIterator CreateSystemBufferValueIterator(IHostValueObject valueObject, long startTime, bool forward, bool includeStartValue) { return null; }
        public IHostValueObject CreateHostValueObject(IConfiguredEvent configuredObject) { return null; }
    }

    /// <summary>
    /// Records 2, 5 and 3 at 1, 2 and 3 ms; the legend shows the latest value, and a search for
    /// equals 5 finds the sample at 2 ms.
    /// </summary>
    [Fact]
    public void LegendShowsTheCurrentValueAndSearchFindsIt()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal item = AddSystemVariable(h, "Gear");
            h.Monitor.InitMeasurement();
            h.Monitor.StartMeasurement();
            Record(h, item, 1000000L, 2);
            Record(h, item, 2000000L, 5);
            Record(h, item, 3000000L, 3);
            h.Monitor.Component.Buffer.PollData();
            Assert.Equal("3", item.LegendPresenter.ValueText);
            // Pausing keeps the legend from moving on while the search runs.
            ClickToolbar(h, "mTSButtonPause");

            ClickToolbar(h, "mTSButtonSearch");
            object control = Reflect.Get(Reflect.Get(h.Main, "mNavigatorControl"), "mSearch");
            ((ComboBox)Reflect.Get(control, "mCBSignal")).SelectedIndex = 0;
            ComboBox condition = (ComboBox)Reflect.Get(control, "mCBCondition");
            condition.SelectedIndex = condition.Items.Cast<SimpleTriggerConditionPresenter>().ToList().FindIndex(c => c.Condition == SimpleTriggerCondition.CondEquals);
            ComboBox lower = (ComboBox)Reflect.Get(control, "mCBLowerLimit");
            // Clearing the selection first makes the typed text the limit, which
            // ReadLowerLimitText then reads into the control.
            lower.SelectedIndex = -1;
            lower.Text = "5";
            Reflect.Call(control, "ReadLowerLimitText");
            Reflect.Call(control, "mButtonFindNext_Click", null, EventArgs.Empty);
            // The result field is set later than the click, so the test pumps messages every 10 ms
            // until it is set or 10 seconds pass.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (Reflect.Get(control, "mSearchResult") == null && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            object result = Reflect.Get(control, "mSearchResult");
            Assert.True((bool)Reflect.Get(result, "Found"));
            // Of the three samples only the one at 2000000 ns has value 5.
            Assert.Equal(2000000L, (long)Reflect.Get(Reflect.Get(result, "Value"), "ValueTime"));
            h.Monitor.StopMeasurement();
            h.Monitor.EndMeasurement();
        }
    }

    /// <summary>
    /// Opens the search panel and checks its layout, plus each of four named controls being at
    /// least 30 pixels wide and lying wholly inside the panel.
    /// </summary>
    [Fact]
    public void SearchPanelShowsItsBoxesAndFindNextApart()
    {
        using (Harness h = new Harness())
        {
            AddSystemVariable(h, "Gear");
            ClickToolbar(h, "mTSButtonSearch");
            Control control = (Control)Reflect.Get(Reflect.Get(h.Main, "mNavigatorControl"), "mSearch");
            Application.DoEvents();
            var faults = new System.Collections.Generic.List<string>();
            CheckLayout(control, faults);
            foreach (string name in new[] { "mCBSignal", "mCBCondition", "mCBLowerLimit", "mButtonSignalTriggerFindNext" })
            {
                Control c = (Control)Reflect.Get(control, name);
                // The control's client area is mapped through screen coordinates into the panel's
                // coordinates, so controls nested in inner containers are checked against the
                // panel itself.
                if (c.Width < 30 || !control.ClientRectangle.Contains(control.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))))
                    faults.Add(name + " " + c.Bounds);
            }
            Assert.Empty(faults);
        }
    }

    /// <summary>
    /// After Pause a sample of 7 is recorded and polled, yet the legend must still show 1, the
    /// value from before the pause.
    /// </summary>
    [Fact]
    public void PauseFreezesTheDisplayedValues()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal item = AddSystemVariable(h, "Lamp");
            h.Monitor.InitMeasurement();
            h.Monitor.StartMeasurement();
            Record(h, item, 1000000L, 1);
            h.Monitor.Component.Buffer.PollData();
            ClickToolbar(h, "mTSButtonPause");
            Assert.True(h.Monitor.Component.Paused);
            Record(h, item, 2000000L, 7);
            h.Monitor.Component.Buffer.PollData();
            Assert.Equal("1", item.LegendPresenter.ValueText);
            h.Monitor.StopMeasurement();
            h.Monitor.EndMeasurement();
        }
    }

    /// <summary>
    /// A value-changed trigger typed as from-&gt;to is shown back with each value followed by
    /// itself in brackets, in both directions.
    /// </summary>
    [Fact]
    public void ValueChangedTriggerTypedAsItsCellShowsItSetsFromAndTo()
    {
        using (Harness h = new Harness())
        {
            LegendSignalPresenter legend = AddSystemVariable(h, "Gear").LegendPresenter;
            legend.SimpleTriggerCondition = new SimpleTriggerConditionPresenter(SimpleTriggerCondition.CondValueChanged);
            legend.SimpleTriggerValue = "1->2";

            Assert.Equal("1 (1)->2 (2)", legend.SimpleTriggerValue);

            legend.SimpleTriggerValue = "2->1";
            Assert.Equal("2 (2)->1 (1)", legend.SimpleTriggerValue);
        }
    }

    /// <summary>
    /// A greater-than-50 pause trigger ignores 20 and fires on 60, pausing the display and placing
    /// the trigger marker at that sample's time with the item as owner.
    /// </summary>
    [Fact]
    public void SimpleTriggerPausesTheDisplayWhenItsConditionHolds()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal item = AddSystemVariable(h, "Temp");
            LegendSignalPresenter legend = item.LegendPresenter;
            legend.SimpleTriggerCondition = new SimpleTriggerConditionPresenter(SimpleTriggerCondition.CondGreater);
            legend.SimpleTriggerValue = "50";
            legend.SimpleTriggerAction = new TriggerActionPresenter(SimpleTriggerAction.ActionPause);
            // A post delay of 0 lets the pause take effect within the same poll as the triggering
            // sample, which the assert right after the poll relies on.
            h.Monitor.Component.Configuration.SimpleTriggerPostDelayInterval = 0;
            h.Monitor.InitMeasurement();
            h.Monitor.StartMeasurement();

            Record(h, item, 1000000L, 20);
            h.Monitor.Component.Buffer.PollData();
            Assert.False(h.Monitor.Component.Paused);
            Record(h, item, 2000000L, 60);
            h.Monitor.Component.Buffer.PollData();

            Assert.True(h.Monitor.Component.Paused);
            Assert.Equal(2000000L, h.Monitor.Component.TriggerMarker.Time);
            Assert.Same(item, h.Monitor.Component.TriggerMarker.Owner);
            h.Monitor.StopMeasurement();
            h.Monitor.EndMeasurement();
        }
    }

    /// <summary>
    /// Changes the trigger post delay on the configuration page and expects it applied to the
    /// component and the host configuration to be marked modified.
    /// </summary>
    [Fact]
    public void ConfigurationDialogAppliesThePagesInput()
    {
        using (Harness h = new Harness())
        {
            int before = h.Monitor.Component.Configuration.SimpleTriggerPostDelayInterval;
            Dialogs.OnDialog<ConfigurationDialog>(d =>
            {
                ComboBox delay = (ComboBox)Reflect.Get(Reflect.Get(d, "mTriggerConfigPage"), "mComboBoxTriggerPostDelay");
                // Switches between index 1 and 2, so the chosen index always differs from the
                // current one.
                delay.SelectedIndex = delay.SelectedIndex == 1 ? 2 : 1;
                ((Button)Reflect.Get(d, "mButtonOK")).PerformClick();
            });
            h.Main.ShowConfigDialog(null);
            Assert.NotEqual(before, h.Monitor.Component.Configuration.SimpleTriggerPostDelayInterval);
            Assert.True(((HostStart.Lin.HostConfiguration)h.App.Configuration).Modified);
        }
    }

    /// <summary>
    /// Opens the configuration dialog with a database signal configured and reads the item page
    /// grids while it is open, then cancels.
    /// </summary>
    [Fact]
    public void ConfigurationDialogShowsTheFocusedSignalsPropertiesAtOpen()
    {
        using (Harness h = new Harness(Ldf))
        {
            PickInSymbolDialog(i => i.SignalName == "WindowPos");
            h.Monitor.Component.AddSignals();
            // The callback writes into these locals, which are checked after ShowConfigDialog
            // returns; -1 and null fail the asserts if the callback never runs.
            int properties = -1;
            object colours = null;
            Dialogs.OnDialog<ConfigurationDialog>(d =>
            {
                object page = Reflect.Get(d, "mItemsConfigPage");
                properties = ((IList)((DevExpress.XtraGrid.GridControl)Reflect.Get(page, "mGridControlProperties")).DataSource).Count;
                colours = ((DevExpress.XtraGrid.GridControl)Reflect.Get(page, "mGridColorMapping")).DataSource;
                d.DialogResult = DialogResult.Cancel;
            });
            h.Main.ShowConfigDialog(null);
            Assert.True(properties > 0);
            Assert.NotNull(colours);
        }
    }

    /// <summary>
    /// Adds to faults each shown control of parent (and below) that lies outside its parent or over another.
    /// </summary>
    internal static void CheckLayout(Control parent, System.Collections.Generic.List<string> faults)
    {
        var shown = parent.Controls.Cast<Control>().Where(c => c.Visible).ToList();
        foreach (Control c in shown)
        {
            // A child fails if its bounds leave the parent's client area or meet the bounds of any
            // other visible sibling.
            if (!parent.ClientRectangle.Contains(c.Bounds) || shown.Any(o => o != c && o.Bounds.IntersectsWith(c.Bounds)))
                faults.Add(parent.Name + "." + c.Name + " " + c.Bounds);
            if (!(c is UpDownBase))
                CheckLayout(c, faults);
        }
    }

    /// <summary>
    /// Selects each top-level node of the dialog's tree in turn and checks the whole dialog's
    /// layout for each page shown; child nodes are not visited.
    /// </summary>
    [Fact]
    public void ConfigurationDialogLaysOutEveryPageAndItsButtons()
    {
        using (Harness h = new Harness())
        {
            var faults = new System.Collections.Generic.List<string>();
            Dialogs.OnDialog<ConfigurationDialog>(d =>
            {
                TreeView tree = (TreeView)Reflect.Get(d, "mTreeView");
                foreach (TreeNode node in tree.Nodes)
                {
                    tree.SelectedNode = node;
                    CheckLayout(d, faults);
                }
                d.DialogResult = DialogResult.Cancel;
            });
            h.Main.ShowConfigDialog(null);
            Assert.Empty(faults);
        }
    }

    /// <summary>
    /// Checks the raw message dialog layout and cancels, so no item is added.
    /// </summary>
    [Fact]
    public void RawMessageDialogLaysOutItsBoxesAndButtons()
    {
        using (Harness h = new Harness())
        {
            var faults = new System.Collections.Generic.List<string>();
            Dialogs.OnDialog<JaldaNex.StateMonitor.Controls.CAN.RawMessageConfigurationDlg>(d =>
            {
                CheckLayout(d, faults);
                d.DialogResult = DialogResult.Cancel;
            });
            h.Monitor.Component.AddRawMessage();
            Assert.Empty(faults);
        }
    }

    /// <summary>
    /// Checks the network dialog layout and cancels.
    /// </summary>
    [Fact]
    public void NetworkDialogLaysOutItsBoxAndButtons()
    {
        using (Harness h = new Harness())
        {
            var faults = new System.Collections.Generic.List<string>();
            Dialogs.OnDialog<JaldaNex.StateMonitor.Controls.CAN.NetworkConfigurationDlg>(d =>
            {
                CheckLayout(d, faults);
                d.DialogResult = DialogResult.Cancel;
            });
            h.Monitor.Component.AddNetwork();
            Assert.Empty(faults);
        }
    }

    /// <summary>
    /// The GoTo toolbar button opens the dialog whose layout is checked; it is cancelled
    /// afterwards.
    /// </summary>
    [Fact]
    public void GoToDialogLaysOutItsBoxesAndButtons()
    {
        using (Harness h = new Harness())
        {
            var faults = new System.Collections.Generic.List<string>();
            Dialogs.OnDialog<JaldaNex.StateMonitor.Controls.Configuration.GoToDialog>(d =>
            {
                CheckLayout(d, faults);
                d.DialogResult = DialogResult.Cancel;
            });
            ClickToolbar(h, "mTSButtonGoTo");
            Assert.Empty(faults);
        }
    }

    /// <summary>
    /// Adds a colour definition on the items page, edits its value to &gt; 25 in the edit dialog,
    /// and expects a greater-than condition with lower limit 25 after OK.
    /// </summary>
    [Fact]
    public void ColourDefinitionEditedInItsDialogIsKeptOnOK()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal item = AddSystemVariable(h, "Speed");
            Dialogs.OnDialog<ConfigurationDialog>(d =>
            {
                object page = Reflect.Get(d, "mItemsConfigPage");
                Reflect.Call(page, "mContextMenuStrip_ItemClicked", null, new ToolStripItemClickedEventArgs((ToolStripItem)Reflect.Get(page, "mTSItemAddValue")));
                // The edit dialog callback is registered inside the outer callback, before the
                // value button handler that opens it.
                Dialogs.OnDialog<JaldaNex.StateMonitor.Controls.Configuration.ColorMappingEditDialog>(e =>
                {
                    ((TextBox)Reflect.Get(e, "mTextBoxValue")).Text = "> 25";
                    ((Button)e.AcceptButton).PerformClick();
                });
                Reflect.Call(page, "mRepositoryItemButtonEditValue_ButtonClick", null, null);
                ((Button)Reflect.Get(d, "mButtonOK")).PerformClick();
            });
            h.Main.ShowConfigDialog(item);
            ValueConfiguration definition = item.ColorSettings.Mappings.Last();
            Assert.Equal(ColorCondition.ConditionType.CondGreater, definition.Condition.Condition);
            Assert.Equal(25.0, definition.Value.LowerLimit);
        }
    }

    /// <summary>
    /// Adds two colour definitions, then edits through the value button; only the newer one must
    /// get the 25.
    /// </summary>
    [Fact]
    public void ValueButtonAfterAddValueEditsTheNewColourDefinition()
    {
        using (Harness h = new Harness())
        {
            IMonitoredSignal item = AddSystemVariable(h, "Speed");
            Dialogs.OnDialog<ConfigurationDialog>(d =>
            {
                object page = Reflect.Get(d, "mItemsConfigPage");
                ToolStripItem addValue = (ToolStripItem)Reflect.Get(page, "mTSItemAddValue");
                Reflect.Call(page, "mContextMenuStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(addValue));
                Reflect.Call(page, "mContextMenuStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(addValue));
                Dialogs.OnDialog<JaldaNex.StateMonitor.Controls.Configuration.ColorMappingEditDialog>(e =>
                {
                    ((TextBox)Reflect.Get(e, "mTextBoxValue")).Text = "> 25";
                    ((Button)e.AcceptButton).PerformClick();
                });
                Reflect.Call(page, "mRepositoryItemButtonEditValue_ButtonClick", null, null);
                ((Button)Reflect.Get(d, "mButtonOK")).PerformClick();
            });
            h.Main.ShowConfigDialog(item);
            // Two definitions remain, the last holds 25 and the first does not, so the edit
            // reached the latest added definition only.
            Assert.Equal(2, item.ColorSettings.Mappings.Count);
            Assert.Equal(25.0, item.ColorSettings.Mappings.Last().Value.LowerLimit);
            Assert.NotEqual(25.0, item.ColorSettings.Mappings.First().Value.LowerLimit);
        }
    }

    /// <summary>
    /// Saves a window holding a database signal, a node and a system variable, loads it back and
    /// expects the same three items in order.
    /// </summary>
    [Fact]
    public void SavedWindowLoadsWithItsItems()
    {
        using (Harness h = new Harness(Ldf))
        {
            var component = h.Monitor.Component;
            PickInSymbolDialog(i => i.SignalName == "DoorState");
            component.AddSignals();
            Reflect.Call(component, "OnSelectedECUsApplied", new ArrayList { new SymbolSelectionItem { NodeName = "Light", DatabaseName = "body" } });
            AddSystemVariable(h, "Gear");

            StateMonitor loaded = HostPart.SaveAndLoad(h.Monitor);
            ((HostStart.Lin.HostConfiguration)h.App.Configuration).RaiseConfigurationOpened();
            try
            {
                var items = loaded.Component.ConfiguredObjects.ToList();
                Assert.Equal(3, items.Count);
                Assert.Equal("DoorState", ((IConfiguredDBSignal)items[0].ConfiguredValueObject).DBSignal.Name);
                Assert.Equal("Light", ((IConfiguredCANECU)items[1].ConfiguredValueObject).Name);
                // The loaded item must refer to the same system variable instance the application
                // holds under Engine::Gear.
                Assert.Same(h.App.SystemVariables.GetSystemVariable("Engine::Gear"), ((IConfiguredSysVar)items[2].ConfiguredValueObject).SysVar);
            }
            finally
            {
                // The loaded window is disposed even when an assert fails; the harness disposes
                // only its own.
                loaded.Dispose();
            }
        }
    }

    /// <summary>
    /// Starts the host with a system variable file and a values file named on the command line,
    /// then checks what the Gear item recorded.
    /// </summary>
    [Fact]
    public void HostStartRecordsTheValuesOfTheFileNamedOnTheCommandLine()
    {
        string variables = Path.GetTempFileName();
        File.WriteAllText(variables, "<systemvariables><namespace name=\"Engine\"><variable name=\"Gear\" type=\"int\"/></namespace></systemvariables>");
        string values = Path.GetTempFileName();
        // Each line holds a time in seconds, a variable name and a value. The lines are out of
        // time order, and Engine::Other is not defined in the variables file.
        File.WriteAllLines(values, new[] { "0.04 Engine::Gear 5", "0.02 Engine::Gear 2", "0.03 Engine::Other 7" });
        string legend = null;
        long[] times = null;
        Exception error = null;
        // The callback runs when the host window appears. Exceptions are kept in error and checked
        // after Start returns instead of being thrown inside the callback.
        Dialogs.OnDialog<Form>(window =>
        {
            try
            {
                var component = Reflect.Get<JaldaNex.StateMonitor.Component.StateMonitorComponent>(window.Controls.OfType<MainControl>().Single(), "mComponent");
                component.AddVariablesFromSymbolicData(new ArrayList { new SymbolSelectionItem { ItemType = SymbolItemType.SysVar, Name = "Gear", FullName = "Engine::Gear" } }, true);
                IMonitoredSignal item = component.ConfiguredObjects.Single();
                ToolStrip hostBar = window.Controls.OfType<ToolStrip>().Single();
                hostBar.Items.Cast<ToolStripItem>().First(i => i.Text == "Start measurement").PerformClick();
                DateTime end = DateTime.Now.AddSeconds(10);
                // Waits up to 10 seconds for the legend to show 5, the value at 0.04 s, the latest
                // in time.
                while (item.LegendPresenter.ValueText != "5" && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                hostBar.Items.Cast<ToolStripItem>().First(i => i.Text == "Stop measurement").PerformClick();
                legend = item.LegendPresenter.ValueText;
                times = component.Buffer[item].GetValuesByTime(0L, long.MaxValue).Select(v => v.Time).ToArray();
            }
            catch (Exception e)
            {
                error = e;
            }
            // Closing the window lets Start return so the asserts can run.
            window.Close();
        });
        new HostStart.Parts.Part021().Start(new[] { "-s", variables, "-m", values });

        Assert.Null(error);
        Assert.Equal("5", legend);
        // 0.02 s is 20000000 ns and 0.04 s is 40000000 ns, returned in rising time order though
        // the file lists 0.04 first; the Engine::Other line adds nothing to Gear's buffer.
        Assert.Equal(new[] { 20000000L, 40000000L }, times);
    }
}
