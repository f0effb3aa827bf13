/*
 * Drives the interactive scheduler through Harness: the model read from the database, the runtime
 * events of its channel, the commands of the command manager, property grid editing by value, key
 * and focus change, the read-only edition, help, save and load, and a mouse click in the slot
 * tree. Each test builds its own harness, and those that look at traffic first start the
 * measurement. Assertions check both the model's current state and what reached the runtime, as
 * commands received by the command interface or as transmitter records matched by substring.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart;
using HostStart.Parts;
using JaldaNex.LIN.InteractiveScheduler.Controller;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using Xunit;

public class SchedulerTests
{
    [Fact]
    public void FollowsTheDatabaseOfTheAssignedNetwork()
    {
        using (var h = new Harness())
        {
            INetwork network = h.Network;
            Assert.Equal("scheduler", network.Name);
            // Table order follows the database, index 0 being Normal and index 1 Diagnostic; later
            // tests rely on these indexes.
            Assert.Equal(new[] { "Normal", "Diagnostic" }, network.ScheduleTables.Select(t => t.Name).ToArray());
            Assert.Equal(3, network.ScheduleTables.ElementAt(1).Slots.Count);
            Assert.Equal(SlotType.AssignNADSlot, network.ScheduleTables.ElementAt(1).Slots.ElementAt(2).Type);
            Assert.Equal("SeatCommand", network.ScheduleTables.ElementAt(0).Slots.ElementAt(0).Frame.Name);
        }
    }

    [Fact]
    public void FollowsTheRuntimeEventsOfItsChannel()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            // Both events are raised on channel 1, and the assertions show the network's current
            // state takes them over.
            h.App.LinEvents.RaiseBaudrateChanged(1, 9600);
            h.App.LinEvents.RaiseMasterModeChanged(1, false);
            Assert.Equal(9600u, h.Network.CurrentState.Baudrate);
            Assert.Equal(MasterMode.Inactive, h.Network.CurrentState.MasterMode);
            // With the master mode inactive the network no longer allows scheduler control.
            Assert.False(h.Network.Permissions.CanControlScheduler);
        }
    }

    [Fact]
    public void SendsTheInitialConfigurationAtMeasurementStart()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            // Kept in the order they were sent, so the first addition must be the network itself.
            var additions = h.Commands.Commands.OfType<IMessageAddition>().ToList();
            Assert.Equal((uint)InteractiveSchedulerEntryType.Network, additions[0].MessageType);
            Assert.Equal(2, additions.Count(a => a.MessageType == (uint)InteractiveSchedulerEntryType.ScheduleTable));
            // Five slots in total: the three of the Diagnostic table plus two of the Normal table.
            Assert.Equal(5, additions.Count(a => a.MessageType == (uint)InteractiveSchedulerEntryType.ScheduleTableSlot));
        }
    }

    [Fact]
    public void StopsTheSchedulerAndSwitchesTheTable()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            INetwork network = h.Network;
            // With true the scheduler stops: the state becomes Stopped and StopScheduler goes out.
            h.Manager.ChangeSchedulerStateCommand.Execute(new ChangeSchedulerStateCommandArgs(network, true));
            h.Manager.ChangeScheduleTableCommand.Execute(new ChangeScheduleTableCommandArgs(network.ScheduleTables.ElementAt(1), true));
            Assert.True(h.Sent("StopScheduler"));
            // The transmitted text carries the table's index, 1 for Diagnostic, which also becomes
            // the running index.
            Assert.True(h.Sent("ChangeScheduleTable 1"));
            Assert.Equal(SchedulerState.Stopped, network.CurrentState.SchedulerState);
            Assert.Equal(1, network.CurrentState.RunningScheduleTableIndex);
        }
    }

    [Fact]
    public void SendsSleepAndWakeUp()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            INetwork network = h.Network;
            // true puts the network to sleep and false wakes it, each step sending its own
            // request.
            h.Manager.ChangeSleepStateCommand.Execute(new ChangeSleepStateCommandArgs(network, true));
            Assert.Equal(SleepState.Asleep, network.CurrentState.SleepState);
            h.Manager.ChangeSleepStateCommand.Execute(new ChangeSleepStateCommandArgs(network, false));
            Assert.Equal(SleepState.Awake, network.CurrentState.SleepState);
            Assert.True(h.Sent("SendSleep") && h.Sent("SendWakeup"));
        }
    }

    [Fact]
    public void ToolbarTogglesMasterModeAndCaplFilters()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            // The starting value is read first, so the check holds whatever the filter was before
            // the click.
            bool filter = h.Native.FilterSchedulerCommands;
            h.ToolButton("tsbToggleSchedulerCommands").PerformClick();
            Assert.Equal(!filter, h.Native.FilterSchedulerCommands);
            // Master simulation is switched to Simulated before the master mode button is clicked;
            // the click then sends SetMasterMode False and unchecks the button.
            h.Manager.ToggleMasterSimulationCommand.Execute(new ToggleMasterSimulationCommandArgs(h.Network));
            Assert.Equal(MasterSimState.Simulated, h.Network.CurrentState.MasterSimState);
            h.ToolButton("tsbToggleMasterMode").PerformClick();
            Assert.True(h.Sent("SetMasterMode False"));
            Assert.Equal(MasterMode.Inactive, h.Network.CurrentState.MasterMode);
            Assert.False(h.ToolButton("tsbToggleMasterMode").Checked);
        }
    }

    [Fact]
    public void TogglesTheMasterSimulation()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            INetwork network = h.Network;
            MasterSimState before = network.CurrentState.MasterSimState;
            h.Manager.ToggleMasterSimulationCommand.Execute(new ToggleMasterSimulationCommandArgs(network));
            Assert.NotEqual(before, network.CurrentState.MasterSimState);
            // The native configuration gets channel 1 when the master is simulated and 0
            // otherwise, whichever way the toggle went.
            Assert.Equal(network.CurrentState.MasterSimState == MasterSimState.Simulated ? 1u : 0u, h.Native.MasterSimulationChannel);
        }
    }

    [Fact]
    public void EditedPayloadAndPropertyGoToTheRuntime()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            IFrame frame = h.Network.ScheduleTables.ElementAt(0).Slots.ElementAt(0).Frame;
            // Writes 0x55 to field B1 of the frame's raw data; it ends up at index 1 of the last
            // payload change, which is keyed by the frame's ID.
            h.Manager.ChangePropertyValueCommand.Execute(new ChangePropertyValueCommandArgs(frame.RawData, "B1", (byte)0x55));
            var payload = h.Commands.Commands.OfType<IMessagePayloadChange>().Last();
            Assert.Equal((uint)frame.ID, payload.ItemID);
            Assert.Equal(0x55, payload.GetPayload().GetPayload()[1]);
            // The same command sets a network property by name.
            h.Manager.ChangePropertyValueCommand.Execute(new ChangePropertyValueCommandArgs(h.Network, "SyncBreakLength", 20.0));
            Assert.Equal(20.0, h.Network.SyncBreakLength);
        }
    }

    [Fact]
    public void SlotEditedInThePropertyGridGoesToTheRuntime()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            ISlot slot = h.Network.ScheduleTables.ElementAt(0).Slots.ElementAt(0);
            var grid = h.OpenEditor(slot, "Active");
            // Setting the editor value and closing the editor commits through the grid, as a user
            // edit does, not through the command manager directly.
            grid.ActiveEditor.EditValue = false;
            grid.CloseEditor();
            Assert.False(slot.Active);
            Assert.Contains(h.Commands.Commands.OfType<IMessagePropertiesChange>(), c => c.ItemID == slot.ID);
        }
    }

    [Fact]
    public void PropertyGridTakesANumberConfirmedWithEnterOrLeft()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            INetwork network = h.Network;
            // Counted before editing, so only this test's edits add to the figure.
            int sent = h.Commands.Commands.OfType<IMessagePropertiesChange>().Count();
            var grid = h.OpenEditor(network, "SyncBreakLength");
            TextBox box = ((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox;
            box.Text = "25";
            // the key as the editor's box hands it on to its parents, the grid first
            Reflect.Call(box, "ProcessDialogKey", Keys.Enter);
            Assert.Null(grid.ActiveEditor);
            Assert.Equal(25.0, network.SyncBreakLength);
            Assert.Equal(sent + 1, h.Commands.Commands.OfType<IMessagePropertiesChange>().Count());
            // a value typed and left for another control
            grid.ShowEditor();
            ((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox.Text = "22";
            // Moving the focus to the networks tree commits the typed 22; the pump lets the focus
            // messages run, and the second edit adds one more change.
            h.Find<Control>("mNetworksTreeList").Focus();
            Harness.Pump();
            Assert.Null(grid.ActiveEditor);
            Assert.Equal(22.0, network.SyncBreakLength);
            Assert.Equal(sent + 2, h.Commands.Commands.OfType<IMessagePropertiesChange>().Count());
        }
    }

    [Fact]
    public void PropertyGridTakesANumberTypedAndTabAndTheFocusGoesToTheNextControl()
    {
        using (var h = new Harness())
        {
            // Without a started measurement the model value still changes.
            var grid = h.OpenEditor(h.Network, "SyncBreakLength");
            TextBox box = ((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox;
            box.Text = "25";
            Reflect.Call(box, "ProcessDialogKey", Keys.Tab);
            Assert.Null(grid.ActiveEditor);
            Assert.Equal(25.0, h.Network.SyncBreakLength);
            // After Tab the focus has left the grid altogether.
            Assert.False(grid.ContainsFocus);
        }
    }

    [Fact]
    public void PropertyGridKeepsTheFocusAfterEscapeSoTheNextNumberOpensTheEditor()
    {
        using (var h = new Harness())
        {
            double before = h.Network.SyncBreakLength;
            var grid = h.OpenEditor(h.Network, "SyncBreakLength");
            TextBox box = ((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox;
            box.Text = "40";
            // Escape drops the typed 40: the editor closes, the old value stays and the grid keeps
            // the focus.
            Reflect.Call(box, "ProcessDialogKey", Keys.Escape);
            Assert.Null(grid.ActiveEditor);
            Assert.Equal(before, h.Network.SyncBreakLength);
            Assert.True(grid.Focused);
        }
    }

    [Fact]
    public void PropertyGridSendsANumberOnceWhileTheNetworksNameEditorIsOpen()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            // the network's name editor, opened by the click on the network node
            var networks = Reflect.Get<ExtendedTreeList>(h.Find<TabbedTreeViewControl>("mTabbedTreeViewControl"), "mNetworksTreeList");
            networks.FocusedNode = networks.Nodes[0];
            networks.ShowEditor();
            Assert.NotNull(networks.ActiveEditor);
            int sent = h.Commands.Commands.OfType<IMessagePropertiesChange>().Count();
            var grid = h.OpenEditor(h.Network, "SyncBreakLength");
            TextBox box = ((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox;
            box.Text = "25";
            Reflect.Call(box, "ProcessDialogKey", Keys.Enter);
            Harness.Pump();
            Assert.Equal(25.0, h.Network.SyncBreakLength);
            // With both editors open, the Enter still produces one properties change, not two.
            Assert.Equal(sent + 1, h.Commands.Commands.OfType<IMessagePropertiesChange>().Count());
        }
    }

    [Fact]
    public void NetworkNameEditorTakesF2AndThenKeepsUpInTheCell()
    {
        using (var h = new Harness())
        {
            var networks = Reflect.Get<ExtendedTreeList>(h.Find<TabbedTreeViewControl>("mTabbedTreeViewControl"), "mNetworksTreeList");
            networks.FocusedNode = networks.Nodes[0];
            networks.ShowEditor();
            var f2 = new KeyEventArgs(Keys.F2);
            var up = new KeyEventArgs(Keys.Up);
            // SendKey goes straight to the tree's active editor, so the handled flags show how the
            // tree answered each key.
            networks.ActiveEditor.SendKey(f2);
            networks.ActiveEditor.SendKey(up);
            // the tree's keyboard service: F2 switches to full edit mode, where Up stays in the editor
            Assert.True(f2.Handled);
            Assert.True(up.SuppressKeyPress);
            // The editor is still open after both keys.
            Assert.NotNull(networks.ActiveEditor);
        }
    }

    [Fact]
    public void PropertyGridRefusesABadNumber()
    {
        using (var h = new Harness())
        {
            INetwork network = h.Network;
            double before = network.SyncBreakLength;
            var grid = h.OpenEditor(network, "SyncBreakLength");
            // Text that is not a number: closing the editor fails, so the editor stays open and
            // the value is unchanged.
            grid.ActiveEditor.EditValue = "abc";
            grid.CloseEditor();
            Assert.NotNull(grid.ActiveEditor);
            Assert.Equal(before, network.SyncBreakLength);
            // The validator sits behind the grid's private mValidator field and its Validator
            // property; its collector holds an error text for the network's SyncBreakLength.
            object validator = Reflect.Get(Reflect.Get(h.Find<CustomPropertyGridControl>("mUpperPropertyGrid"), "mValidator"), "Validator");
            uint errorClass;
            Assert.NotNull(Reflect.Get<Vector.ValidationFramework.ResultCollector>(validator, "ResultCollector").GetAnyErrorText(network, "SyncBreakLength", out errorClass));
            // a good value closes the editor, which clears the refused text's error
            grid.ActiveEditor.EditValue = "25";
            // Here the editor closes and the error recorded for the refused text is gone.
            grid.CloseEditor();
            Assert.Null(Reflect.Get<Vector.ValidationFramework.ResultCollector>(validator, "ResultCollector").GetAnyErrorText(network, "SyncBreakLength", out errorClass));
        }
    }

    [Fact]
    public void PropertyGridKeepsTheFocusInTheEditorOfARefusedNumber()
    {
        using (var h = new Harness())
        {
            var grid = h.OpenEditor(h.Network, "SyncBreakLength");
            grid.ActiveEditor.EditValue = "abc";
            // another control would take the focus (a click on an item in the networks tree)
            Control tree = h.Find<Control>("mNetworksTreeList");
            // Focus is asked for the tree while the editor holds refused text.
            tree.Focus();
            Harness.Pump();
            Assert.False(tree.ContainsFocus);
            // The refused editor keeps the focus, so the tree never receives it.
            Assert.True(grid.ActiveEditor.ContainsFocus);
        }
    }

    [Fact]
    public void ReadOnlyEditionRefusesEdits()
    {
        using (var h = new Harness(readOnlyEdition: true))
        {
            INetwork network = h.Network;
            var args = new ChangePropertyValueCommandArgs(network, "SyncBreakLength", 20.0);
            // Only CanExecute is asked; with the read-only flag set the change is refused before
            // anything runs.
            Assert.False(h.Manager.ChangePropertyValueCommand.CanExecute(args));
        }
    }

    [Fact]
    public void TriggerModeTakesTheKeyPressed()
    {
        using (var h = new Harness())
        {
            var control = new TriggerModeControl();
            Type triggerType = typeof(CANwinGateway).Assembly.GetType("JaldaNex.LIN.InteractiveScheduler.Model.Network.FrameTriggerDataModel");
            // The trigger model type is internal, so it is looked up by name and made through its
            // non-public constructor.
            control.InitializeEditValue((IFrameTrigger)Activator.CreateInstance(triggerType, true));
            TextBox key = (TextBox)control.Controls.Find("mTextBoxKey", true).First();
            // OnKeyDown is protected and called by reflection; Keys.B is 66, yet the control
            // stores 98, the code of lower-case 'b', together with the string "b".
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(key, new object[] { new KeyEventArgs(Keys.B) });
            Assert.Equal((uint)'b', control.EditValue.KeyCode);
            Assert.Equal("b", control.EditValue.KeyString);
        }
    }

    [Fact]
    public void HelpKeyOpensTheHelpPage()
    {
        using (var h = new Harness())
        {
            // The focus is put in the property grid first, so the help key is answered for that
            // part of the window.
            h.Find<CustomPropertyGridControl>("mUpperPropertyGrid").Controls.Find("mPropertyGridControl", true).First().Focus();
            Part014.HelpKey(h.Gateway.Control.FindForm(), h.Gateway);
            // Exactly one help topic was asked of the application.
            Assert.Equal(new uint[] { 32254 }, h.App.HelpTopics);
        }
    }

    [Fact]
    public void SavedConfigurationLoadsBack()
    {
        CANwinGateway loaded;
        bool filter;
        using (var h = new Harness())
        {
            // The filter is read after the click, so the check holds whatever its first value was.
            h.ToolButton("tsbToggleMasterCommands").PerformClick();
            filter = h.Native.FilterMasterCommands;
            // Returns another gateway; the first harness and its window are gone before the second
            // one starts.
            loaded = HostPart.SaveAndLoad(h.Gateway);
        }
        // The harness gives the loaded gateway a fresh native configuration, so a matching flag
        // shows the gateway carries it over from the saved data.
        using (var h = new Harness(gateway: loaded))
        {
            Assert.Equal(filter, h.Native.FilterMasterCommands);
            Assert.Equal(2, h.Network.ScheduleTables.Count);
        }
    }

    [Fact]
    public void OneClickOnASlotsActiveCellSwitchesItOffWithOneCommand()
    {
        using (var h = new Harness())
        {
            h.StartMeasurement();
            var networks = Reflect.Get<ExtendedTreeList>(h.Find<TabbedTreeViewControl>("mTabbedTreeViewControl"), "mNetworksTreeList");
            // Focuses the first table under the network, which fills the slot tree.
            networks.FocusedNode = networks.Nodes[0].Nodes[0];
            Harness.Pump();
            var slots = Reflect.Get<ExtendedTreeList>(h.Find<ScheduleTableTreeListControl>("mScheduleTableTreeList"), "mTreeList");
            // Second row under the first node; its slot is slot 1 of table 0.
            var row = slots.Nodes[0].Nodes[1];
            var active = slots.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>().First(c => c.FieldName == "Active");
            // The display texts of the columns left of Active, joined and followed by three-space
            // gaps, give an approximate text width to the Active cell.
            string before = string.Join("   ", slots.VisibleColumns.TakeWhile(c => c != active).Select(row.GetDisplayText)) + "   ";
            // x is the row's left edge plus the measured width plus 2 pixels and y is 2 pixels
            // below its top, so the click lands inside the Active cell.
            var click = new MouseEventArgs(MouseButtons.Left, 1, row.TreeNode.Bounds.X + TextRenderer.MeasureText(before, slots.Font).Width + 2, row.TreeNode.Bounds.Y + 2, 0);
            int sent = h.Commands.Commands.Count;

            // The protected mouse handlers are called by reflection, a down and an up at the same
            // point making one click.
            Reflect.Call(slots, "OnMouseDown", click);
            Reflect.Call(slots, "OnMouseUp", click);

            ISlot slot = h.Network.ScheduleTables.ElementAt(0).Slots.ElementAt(1);
            Assert.False(slot.Active);
            Assert.True(h.Network.ScheduleTables.ElementAt(0).Slots.ElementAt(0).Active);
            // Skip leaves only the click's commands; Single demands exactly one properties change,
            // for slot 1, while slot 0 stays active.
            Assert.Equal((uint)slot.ID, h.Commands.Commands.Skip(sent).OfType<IMessagePropertiesChange>().Single().ItemID);
        }
    }
}
