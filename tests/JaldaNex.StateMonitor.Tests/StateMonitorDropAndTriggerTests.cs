/*
 * Tests for the state monitor's legend: an item dragged in from elsewhere is added, and the
 * simple-trigger dialog and trigger-value cell lay out, show and store their values. Each test
 * builds a Harness, adds system variables, and reaches the legend's private grid, handlers and
 * dialog fields by name through Reflect. A dialog handler is always set up with Dialogs.OnDialog
 * before the call that opens that dialog. Trigger tests then record samples into the host buffer
 * and poll it to see the trigger's effect.
 */
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.DataExchange;
using JaldaNex.StateMonitor;
using JaldaNex.StateMonitor.Controls.Trigger;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitorServices;
using Xunit;

/// <summary>
/// Items dropped on the legend from another window, and the simple trigger set in its dialog.
/// </summary>
public class StateMonitorDropAndTriggerTests
{
    /// <summary>
    /// Takes the legend from the navigator control of the harness's main window, going through two
    /// private fields by name.
    /// </summary>
    private static object Legend(Harness h)
    {
        return Reflect.Get(Reflect.Get(h.Main, "mNavigatorControl"), "mLegend");
    }

    [Fact]
    public void SymbolsDroppedOnTheLegendAreAdded()
    {
        using (Harness h = new Harness())
        {
            // The variable lives in namespace "Engine", so its FullName is what the drop must
            // resolve back to this same object.
            ZenraRo.SystemVariables.ISystemVariable variable = h.App.SystemVariables.Define("Engine", "Rpm", 0, "");
            ExchangeDataList list = new ExchangeDataList();
            // The list carries only name data for the variable, as data from another window would.
            list.AddSymbolicData(new SymbolSelectionItem { ItemType = SymbolItemType.SysVar, Name = variable.Name, FullName = variable.FullName }, null);
            // Starts the drag on the list, so DragAndDrop.LastDragData holds the data object the
            // drop below is given.
            DragAndDrop.DragDataList(list);

            object legend = Legend(h);
            Control grid = (Control)Reflect.Get(legend, "mGridControlItems");
            // The drop point lies far outside the grid, so no row sits under it, and both copy and
            // move are allowed.
            DragEventArgs e = new DragEventArgs(DragAndDrop.LastDragData, 0, -10000, -10000, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
            Reflect.Call(legend, "mGridControlItems_DragEnter", grid, e);
            // DragEnter must choose Copy for data from outside the legend; with any other effect
            // the drop that follows would not be a valid copy.
            Assert.Equal(DragDropEffects.Copy, e.Effect);
            Reflect.Call(legend, "mGridControlItems_DragDrop", grid, e);

            // Single() checks that the drop added exactly one item and did not add it twice.
            IMonitoredSignal item = h.Monitor.Component.ConfiguredObjects.Single();
            Assert.Same(variable, ((IConfiguredSysVar)item.ConfiguredValueObject).SysVar);
        }
    }

    [Fact]
    public void TriggerDialogLaysItsBoxesAndButtonsApart()
    {
        using (Harness h = new Harness())
        {
            ZenraRo.SystemVariables.ISystemVariable variable = h.App.SystemVariables.Define("Engine", "Speed", 0, "");
            // The true argument is passed the same way in every test that adds variables here.
            h.Monitor.Component.AddVariablesFromSymbolicData(new System.Collections.ArrayList { new SymbolSelectionItem { ItemType = SymbolItemType.SysVar, Name = variable.Name, FullName = variable.FullName } }, true);
            object legend = Legend(h);
            // Pending window messages are processed before row 0 is focused, so the grid already
            // shows the added item.
            Application.DoEvents();
            ((DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(legend, "mGridViewItems")).FocusedRowHandle = 0;
            var faults = new System.Collections.Generic.List<string>();
            Dialogs.OnDialog<SimpleTriggerEditDialog>(d =>
            {
                StateMonitorJobTests.CheckLayout(d, faults);
                // A label counts as blank when it has neither text nor an image, and it is
                // reported as "<name> blank".
                faults.AddRange(d.Controls.OfType<Label>().Where(l => l.Text == "" && l.Image == null).Select(l => l.Name + " blank"));
                // The dialog is closed without OK, so the layout check leaves the trigger
                // unchanged.
                d.Close();
            });
            // The button handler is called directly with null sender and arguments, and it opens
            // the trigger dialog for the focused row.
            Reflect.Call(legend, "mInPlaceEditTriggValue_ButtonClick", null, null);
            // each box and button lies in the dialog and meets no other than itself; each label shows a text
            Assert.Empty(faults);
        }
    }

    [Fact]
    public void TriggerSetInItsDialogStopsTheMeasurement()
    {
        using (Harness h = new Harness())
        {
            ZenraRo.SystemVariables.ISystemVariable variable = h.App.SystemVariables.Define("Engine", "Temp", 0, "");
            h.Monitor.Component.AddVariablesFromSymbolicData(new System.Collections.ArrayList { new SymbolSelectionItem { ItemType = SymbolItemType.SysVar, Name = variable.Name, FullName = variable.FullName } }, true);
            IMonitoredSignal item = h.Monitor.Component.ConfiguredObjects.Single();
            // Stop measurement is the action, so the effect is seen in h.App.StopRequested rather
            // than in a paused display.
            item.LegendPresenter.SimpleTriggerAction = new TriggerActionPresenter(SimpleTriggerAction.ActionMeasurementStop);
            // A post delay of 0 makes the action happen at the poll where the condition first
            // holds.
            h.Monitor.Component.Configuration.SimpleTriggerPostDelayInterval = 0;

            object legend = Legend(h);
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(legend, "mGridViewItems");
            Application.DoEvents();
            view.FocusedRowHandle = 0;
            Dialogs.OnDialog<SimpleTriggerEditDialog>(d =>
            {
                ComboBox condition = (ComboBox)Reflect.Get(d, "mCBCondition");
                // The combo entries are condition presenters, so the index of the "greater" entry
                // is looked up rather than assumed.
                condition.SelectedIndex = condition.Items.Cast<SimpleTriggerConditionPresenter>().ToList().FindIndex(c => c.Condition == SimpleTriggerCondition.CondGreater);
                ComboBox lower = (ComboBox)Reflect.Get(d, "mCBLowerLimit");
                // Clearing the selection first ensures the typed "50" is taken instead of a preset
                // entry.
                lower.SelectedIndex = -1;
                lower.Text = "50";
                ((Button)Reflect.Get(d, "mButtonOK")).PerformClick();
            });
            Reflect.Call(legend, "mInPlaceEditTriggValue_ButtonClick", null, null);
            // The OK click wrote the dialog's condition and lower limit back into the item's
            // trigger.
            Assert.Equal(SimpleTriggerCondition.CondGreater, item.SimpleTrigger.Condition);
            Assert.Equal(50.0, item.SimpleTrigger.Value.LowerLimit);

            // InitMeasurement must come before StartMeasurement, and StopMeasurement before
            // EndMeasurement at the end.
            h.Monitor.InitMeasurement();
            h.Monitor.StartMeasurement();
            // The sample at 1 ms (1000000 ns) has value 20, which is not greater than 50, so no
            // stop may be requested after this poll.
            h.App.StateMonitorBuffer.Record(item.ConfiguredValueObject, new SamplingValue(1000000L, 20, 20, SamplingValue.ValueOptions.FlagNone));
            h.Monitor.Component.Buffer.PollData();
            Assert.False(h.App.StopRequested);
            // At 2 ms the value 60 exceeds 50, so the poll that follows fires the trigger and
            // requests the stop.
            h.App.StateMonitorBuffer.Record(item.ConfiguredValueObject, new SamplingValue(2000000L, 60, 60, SamplingValue.ValueOptions.FlagNone));
            h.Monitor.Component.Buffer.PollData();
            Assert.True(h.App.StopRequested);
            h.Monitor.StopMeasurement();
            h.Monitor.EndMeasurement();
        }
    }

    [Fact]
    public void TriggerDialogReopensWithTheStoredCondition()
    {
        using (Harness h = new Harness())
        {
            ZenraRo.SystemVariables.ISystemVariable variable = h.App.SystemVariables.Define("Engine", "Load", 0, "");
            h.Monitor.Component.AddVariablesFromSymbolicData(new System.Collections.ArrayList { new SymbolSelectionItem { ItemType = SymbolItemType.SysVar, Name = variable.Name, FullName = variable.FullName } }, true);
            IMonitoredSignal item = h.Monitor.Component.ConfiguredObjects.Single();
            // The trigger is set directly on the item, so the dialog must read it from there when
            // it opens.
            item.SimpleTrigger.Condition = SimpleTriggerCondition.CondGreater;
            item.SimpleTrigger.Value.LowerLimit = 25;
            object legend = Legend(h);
            Application.DoEvents();
            ((DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(legend, "mGridViewItems")).FocusedRowHandle = 0;
            string shown = null;
            Dialogs.OnDialog<SimpleTriggerEditDialog>(d =>
            {
                // Captures the condition text and the lower-limit text joined by a space, read
                // while the dialog is open.
                shown = ((ComboBox)Reflect.Get(d, "mCBCondition")).Text + " " + ((ComboBox)Reflect.Get(d, "mCBLowerLimit")).Text;
                ((Button)Reflect.Get(d, "mButtonOK")).PerformClick();
            });
            Reflect.Call(legend, "mInPlaceEditTriggValue_ButtonClick", null, null);
            // the reopened dialog shows the stored condition and value, and OK keeps them
            Assert.Equal("> 25 (25)", shown);
            Assert.Equal(SimpleTriggerCondition.CondGreater, item.SimpleTrigger.Condition);
            Assert.Equal(25.0, item.SimpleTrigger.Value.LowerLimit);
        }
    }

    [Fact]
    public void ValueTypedIntoTheTriggerValueCellOfTwoSelectedRowsSetsBothTriggers()
    {
        using (Harness h = new Harness())
        {
            foreach (string name in new[] { "Load", "Temp" })
            {
                ZenraRo.SystemVariables.ISystemVariable variable = h.App.SystemVariables.Define("Engine", name, 0, "");
                h.Monitor.Component.AddVariablesFromSymbolicData(new System.Collections.ArrayList { new SymbolSelectionItem { ItemType = SymbolItemType.SysVar, Name = variable.Name, FullName = variable.FullName } }, true);
            }
            IMonitoredSignal[] items = h.Monitor.Component.ConfiguredObjects.ToArray();
            // One row uses a single-value condition and the other a range, so one typed range must
            // serve both.
            items[0].LegendPresenter.SimpleTriggerCondition = new SimpleTriggerConditionPresenter(SimpleTriggerCondition.CondGreater);
            items[1].LegendPresenter.SimpleTriggerCondition = new SimpleTriggerConditionPresenter(SimpleTriggerCondition.CondInRange);

            object legend = Legend(h);
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(legend, "mGridViewItems");
            // Makes the trigger columns visible; colTriggValue is hidden until then.
            Reflect.Call(legend, "mLinkLabelToggleSimpleTriggerView_LinkClicked", null, null);
            Application.DoEvents();
            view.FocusedRowHandle = 0;
            // Row 0 is focused and row 1 is also selected, so the edit applies to both rows.
            view.SelectRow(1);
            view.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(legend, "colTriggValue");
            foreach (string typed in new[] { "10..30", "x" })
            {
                // Each pass opens the cell editor, types the text and commits it with Enter, first
                // "10..30" and then the invalid "x".
                view.ShowEditor();
                view.ActiveEditor.Text = typed;
                view.ActiveEditor.SendKey(new KeyEventArgs(Keys.Enter));
            }

            // "10..30" went into both rows (the range, and the greater's one value 10); "x" changed neither
            Assert.Null(view.ActiveEditor);
            Assert.Equal(10.0, items[0].SimpleTrigger.Value.LowerLimit);
            Assert.Equal(new[] { 10.0, 30.0 }, new[] { items[1].SimpleTrigger.Value.LowerLimit, items[1].SimpleTrigger.Value.UpperLimit });
            var grid = (DataGridView)Reflect.Get(legend, "mGridControlItems");
            // The second row's cell shows both limits, each as a value with its form in brackets.
            Assert.Contains(grid.Rows[1].Cells.Cast<DataGridViewCell>(), c => Equals(c.FormattedValue, "10 (10)..30 (30)"));
        }
    }
}
