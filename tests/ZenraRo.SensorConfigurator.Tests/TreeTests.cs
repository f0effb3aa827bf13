/*
 * Exercises the navigation tree: its context menu, drag and drop, copy and paste, the name and
 * mode cells, Ctrl multi-selection, and which page the settings pane shows afterwards. Mouse and
 * key events are sent by reflection straight to the tree's handlers. Ctrl is simulated by setting
 * the top bit of the control key's entry in Mono's X11 keyboard state table, and that bit is
 * cleared in finally. Node finds an item's tree node, Drag replays a press, an item drag and a
 * drop, and TypeInCell and EditCell drive the cell editors.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support;
using Xunit;

public class TreeTests
{
    /// <summary>Opens the tree's context menu on the item and clicks the entry.</summary>
    private static void ClickMenu(Harness h, ConfigItem item, string entry)
    {
        // The menu is built from the current selection, so the item is selected first. The entry
        // is matched by its exact text and must be the only one with it.
        h.Tree.SelectItem(item, true);
        ContextMenuStrip menu = NavigationContextMenuFactory.CreateSpecificMenu(h.Tree.GetSelectedTreeListItems(), h.Controller);
        menu.Items.Cast<ToolStripItem>().Single(i => i.Text == entry).PerformClick();
        // DoEvents runs whatever the click left queued before the caller checks the model.
        Application.DoEvents();
    }

    [Fact]
    public void AddsRemovesDisablesCopiesPastesAndDragsItemsInTheTree()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mToolStripButtonAddPsi5");
            var first = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            var second = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[1];
            int sensors = first.Sensors.Count;

            ClickMenu(h, first, ContextMenuStrings.AddSensor);
            // Counts are taken before each add and compared afterwards, so only the one added
            // sensor and the one added slot are checked.
            Assert.Equal(sensors + 1, first.Sensors.Count);
            Psi5SensorConfig sensor = first.Sensors.Last();
            int slots = sensor.TimeSlots.Count;
            ClickMenu(h, sensor, ContextMenuStrings.AddTimeSlot);
            Assert.Equal(slots + 1, sensor.TimeSlots.Count);

            // copy and paste the sensor onto the second channel
            ClickMenu(h, sensor, ContextMenuStrings.Copy);
            ClickMenu(h, second, ContextMenuStrings.Paste);
            // The pasted sensor is recognised by its extra slot, since it is a new object.
            Assert.Contains(second.Sensors, s => s.TimeSlots.Count == slots + 1);

            // drag the sensor to the second channel (move), then with Ctrl (copy)
            h.Controller.DoDragDrop(new List<ConfigItem> { sensor }, second, false);
            Assert.DoesNotContain(sensor, first.Sensors);
            int onSecond = second.Sensors.Count;
            // With Ctrl true the drop copies second's first sensor onto first. The second channel
            // therefore keeps its count, and the first one is no longer empty.
            h.Controller.DoDragDrop(new List<ConfigItem> { second.Sensors[0] }, first, true);
            Assert.Equal(onSecond, second.Sensors.Count);
            Assert.NotEmpty(first.Sensors);

            // Disabling keeps the channel but clears IsEnabled. Remove then leaves only the first
            // channel, and Delete on that channel leaves none.
            ClickMenu(h, second, ContextMenuStrings.Disable);
            Assert.False(second.IsEnabled);

            ClickMenu(h, second, ContextMenuStrings.Remove);
            Assert.Single(h.Controller.Configuration.Psi5Config.Channels);

            h.Tree.SelectItem(first, true);
            Reflect.Call(h.Tree, "OnKeyDown", new object[] { h.Tree, new KeyEventArgs(Keys.Delete) });
            Assert.False(h.Controller.Configuration.HasChannels());
        }
    }

    [Fact]
    public void APastedTimeSlotKeepsItsOwnStatusValueDescriptions()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            Psi5SensorConfig sensor = ((Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0]).AddSensor(false);
            Psi5TimeSlotConfig slot = sensor.AddTimeSlot();
            h.Controller.RefreshNavigationTree();
            // Pasting the slot onto its own sensor must create a new slot with its own
            // descriptions list. Editing the copy's first entry must leave the original's first
            // entry unchanged.
            ClickMenu(h, slot, ContextMenuStrings.Copy);
            ClickMenu(h, sensor, ContextMenuStrings.Paste);
            Psi5TimeSlotConfig pasted = sensor.TimeSlots.Last();
            Assert.NotSame(slot, pasted);
            pasted.StatusValueDescriptions[0] = "Edited";
            Assert.NotEqual("Edited", slot.StatusValueDescriptions[0]);
        }
    }

    [Fact]
    public void NewSensorsOfAChannelAreNumbered()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            var channel = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            ClickMenu(h, channel, ContextMenuStrings.AddSensor);
            ClickMenu(h, channel, ContextMenuStrings.AddSensor);
            // Exactly two names after two adds shows that a new channel starts without sensors and
            // that the names are numbered from 1.
            Assert.Equal(new[] { "Sensor1", "Sensor2" }, channel.Sensors.Select(s => s.Name));
        }
    }

    [Fact]
    public void SecondChannelsSlotsAndSignalsOfOneKindGetDistinctNames()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSent");
            h.Click("mToolStripButtonAddSent");
            // Two SENT channels get the names Channel1 and Channel2.
            Assert.Equal(new[] { "Channel1", "Channel2" }, h.Controller.Configuration.SentConfig.Channels.Select(c => c.Name));

            h.Click("mToolStripButtonAddPsi5");
            var channel = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            ClickMenu(h, channel, ContextMenuStrings.AddSensor);
            Psi5SensorConfig sensor = channel.Sensors.Last();
            ClickMenu(h, sensor, ContextMenuStrings.AddTimeSlot);
            // Adding a slot gives Slot2 beside an existing Slot1, so a sensor added from the menu
            // already holds one slot. In the same way, a slot already holds one signal, so the
            // menu add gives Signal2.
            Assert.Equal(new[] { "Slot1", "Slot2" }, sensor.TimeSlots.Select(s => s.Name));
            ClickMenu(h, sensor.TimeSlots[0], ContextMenuStrings.AddSignal);
            Assert.Equal(new[] { "Signal1", "Signal2" }, sensor.TimeSlots[0].Signals.Select(s => s.Name));
        }
    }

    [Fact]
    public void RenamesAnItemAndSetsItsModeInTheTreeCells()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSent");
            var channel = h.Controller.Configuration.SentConfig.Channels[0];
            var sensor = ((ZenraRo.SensorConfigurator.Source.Configuration.Sent.SentChannelConfig)channel).Sensor;

            // EditCell sets the value through the cell's active editor and closes it, which must
            // set the item's Name and SimulationMode.
            EditCell(h, channel, "colName", "FrontAxle");
            Assert.Equal("FrontAxle", channel.Name);

            EditCell(h, sensor, "colMode", SimulationModes.Disabled);
            Assert.Equal(SimulationModes.Disabled, sensor.SimulationMode);
        }
    }

    [Fact]
    public void EnterInTheNameEditorRenamesTheItemAndEscapeKeepsTheNameWithTheDialogOpen()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSent");
            var channel = h.Controller.Configuration.SentConfig.Channels[0];

            // Enter commits the typed name. Escape drops the new text and keeps the old name, and
            // the dialog must not close with it.
            TypeInCell(h, channel, "FrontAxle", Keys.Enter);
            Assert.Equal("FrontAxle", channel.Name);
            TypeInCell(h, channel, "RearAxle", Keys.Escape);
            Assert.Equal("FrontAxle", channel.Name);
            Assert.True(h.Dialog.Visible);
        }
    }

    [Fact]
    public void ModeCellListsTheModesAndSetsThePickedOne()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSent");
            var sensor = ((ZenraRo.SensorConfigurator.Source.Configuration.Sent.SentChannelConfig)h.Controller.Configuration.SentConfig.Channels[0]).Sensor;
            h.Tree.SelectItem(sensor, true);
            // The mode column is focused before ShowEditor, so the editor that opens is the mode
            // combo box.
            h.Tree.FocusedColumn = (TreeListColumn)Reflect.Get(h.Dialog, "colMode");
            Assert.Equal("NotSimulated", h.Tree.FocusedNode.GetDisplayText(h.Tree.FocusedColumn));
            h.Tree.ShowEditor();
            var editor = (ComboBoxEdit)h.Tree.ActiveEditor;
            // ShowPopup opens the editor's own menu list, which is read from its mPopupList.
            // Clicking entry 0 and closing the editor must set Simulated on both the model and the
            // cell text.
            editor.ShowPopup();

            // the SENT sensor cannot be disabled: it is offered the restricted list
            var list = Reflect.Get<ContextMenuStrip>(editor, "mPopupList");
            Assert.Equal(new[] { "Simulated", "NotSimulated" }, list.Items.Cast<ToolStripItem>().Select(i => i.Text));
            list.Items[0].PerformClick();
            h.Tree.CloseEditor();
            Assert.Equal(SimulationModes.Simulated, sensor.SimulationMode);
            Assert.Equal("Simulated", h.Tree.FocusedNode.GetDisplayText(h.Tree.FocusedColumn));
        }
    }

    [Fact]
    public void SensorPressedAndDraggedOntoAnotherChannelMovesThereAndWithCtrlIsCopied()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mToolStripButtonAddPsi5");
            var first = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            var second = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[1];
            ClickMenu(h, first, ContextMenuStrings.AddSensor);
            Psi5SensorConfig sensor = first.Sensors.Last();

            h.Tree.SelectItem(second, true);
            // Key state 0 is a plain drag that moves the sensor. The moved sensor is then dragged
            // back with Ctrl, so it stays in second, and first gains a copy that is found by name.
            Drag(h, sensor, second, 0);
            Assert.DoesNotContain(sensor, first.Sensors);
            Psi5SensorConfig moved = second.Sensors.Single(s => s.Name == sensor.Name);
            Drag(h, moved, first, 8);
            Assert.Contains(moved, second.Sensors);
            Assert.Contains(first.Sensors, s => s.Name == sensor.Name);
        }
    }

    [Fact]
    public void SettingsPaneShowsTheSensorCopiedWithCtrlHeldAndMovedBack()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mToolStripButtonAddPsi5");
            var first = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            var second = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[1];
            ClickMenu(h, first, ContextMenuStrings.AddSensor);
            h.Tree.SelectItem(first.Sensors.Last(), true);

            // Ctrl held through the drop, as Mono reports it
            byte[] keys = Reflect.Get<byte[]>(Reflect.Get(typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11"), "Keyboard"), "key_state_table");
            keys[(int)Keys.ControlKey] |= 0x80;
            try
            {
                Drag(h, first.Sensors.Last(), second, 8);
            }
            finally
            {
                keys[(int)Keys.ControlKey] &= 0x7f;
            }
            // After the Ctrl drop the pane must show a page for the copy, which is second's last
            // sensor. After the plain drag back, it must show the moved sensor, which is now last
            // in first.
            Assert.NotNull(Reflect.Get(h.Dialog, "mCurrentPage"));
            Assert.Same(second.Sensors.Last(), h.Dialog.GetSelectedConfigItem());

            Drag(h, second.Sensors.Last(), first, 0);
            Assert.NotNull(Reflect.Get(h.Dialog, "mCurrentPage"));
            Assert.Same(first.Sensors.Last(), h.Dialog.GetSelectedConfigItem());
        }
    }

    [Fact]
    public void CtrlVAfterCtrlCOnTwoSensorsSelectsThePastedSensorAloneWithItsPage()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            var channel = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            ClickMenu(h, channel, ContextMenuStrings.AddSensor);
            ClickMenu(h, channel, ContextMenuStrings.AddSensor);
            int sensors = channel.Sensors.Count;
            h.Tree.SelectItem(channel.Sensors[0], true);

            // Ctrl held through the Ctrl+click, Ctrl+C, the channel's selection and Ctrl+V, as Mono reports it
            byte[] keys = Reflect.Get<byte[]>(Reflect.Get(typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11"), "Keyboard"), "key_state_table");
            keys[(int)Keys.ControlKey] |= 0x80;
            try
            {
                // The Ctrl press lands 5 pixels into the second sensor's row at half its height
                // and adds it to the selection, giving two selected sensors.
                Rectangle row = Node(h, channel.Sensors[1]).TreeNode.Bounds;
                Reflect.Call(h.Tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0));
                Assert.Equal(2, h.Tree.Selection.Count);
                Reflect.Call(h.Tree, "OnKeyDown", new object[] { h.Tree, new KeyEventArgs(Keys.Control | Keys.C) });
                // The channel becomes the paste target. Ctrl+V pastes both copied sensors, so the
                // channel gains two and only the last pasted one is left selected, with a page
                // shown.
                h.Tree.SelectItem(channel, false);
                Reflect.Call(h.Tree, "OnKeyDown", new object[] { h.Tree, new KeyEventArgs(Keys.Control | Keys.V) });
                Application.DoEvents();
            }
            finally
            {
                keys[(int)Keys.ControlKey] &= 0x7f;
            }
            Assert.Equal(sensors + 2, channel.Sensors.Count);
            Assert.Same(channel.Sensors.Last(), h.Tree.GetSelectedConfigItems().Single());
            Assert.NotNull(Reflect.Get(h.Dialog, "mCurrentPage"));
        }
    }

    [Fact]
    public void CtrlClickOnTheFocusedSelectedSensorTakesItOutOfTheSelectionAndOpensNoEditor()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            var channel = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            ClickMenu(h, channel, ContextMenuStrings.AddSensor);
            ClickMenu(h, channel, ContextMenuStrings.AddSensor);
            h.Tree.SelectItem(channel.Sensors[0], true);

            // Ctrl held through both clicks on the second sensor, as Mono reports it
            byte[] keys = Reflect.Get<byte[]>(Reflect.Get(typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11"), "Keyboard"), "key_state_table");
            keys[(int)Keys.ControlKey] |= 0x80;
            try
            {
                Rectangle row = Node(h, channel.Sensors[1]).TreeNode.Bounds;
                var press = new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0);
                // There are two press-release pairs on the second sensor with Ctrl held. The first
                // pair adds it to the selection and the second takes it out again. No cell editor
                // may open, and only the first sensor stays selected.
                for (int i = 0; i < 2; i++)
                {
                    Reflect.Call(h.Tree, "OnMouseDown", press);
                    Reflect.Call(h.Tree, "OnMouseUp", press);
                }
            }
            finally
            {
                keys[(int)Keys.ControlKey] &= 0x7f;
            }
            Assert.Null(h.Tree.ActiveEditor);
            Assert.Same(channel.Sensors[0], h.Tree.GetSelectedConfigItems().Single());
        }
    }

    [Fact]
    public void ReselectingOneOfSeveralSelectedItemsShowsItsPageAgain()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mToolStripButtonAddPsi5");
            var channels = h.Controller.Configuration.Psi5Config.Channels;
            // Selecting two channels leaves no page. Narrowing back to one of them must show its
            // page again, even though that channel was already selected.
            h.Controller.HandleSelectionChanged(new List<ConfigItem> { channels[0] });
            h.Controller.HandleSelectionChanged(new List<ConfigItem> { channels[0], channels[1] });
            Assert.Null(Reflect.Get(h.Dialog, "mCurrentPage"));
            h.Controller.HandleSelectionChanged(new List<ConfigItem> { channels[0] });
            Assert.NotNull(Reflect.Get(h.Dialog, "mCurrentPage"));
        }
    }

    [Fact]
    public void ModeCellIsEmptyBesideItemsWithoutAMode()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSent");
            var channel = h.Controller.Configuration.SentConfig.Channels[0];
            var sensor = ((ZenraRo.SensorConfigurator.Source.Configuration.Sent.SentChannelConfig)channel).Sensor;
            var name = (TreeListColumn)Reflect.Get(h.Dialog, "colName");
            var mode = (TreeListColumn)Reflect.Get(h.Dialog, "colMode");

            TreeListNode channelNode = Node(h, channel);
            // A node's own text is the name cell, three spaces, and then the mode cell. A channel
            // has no mode, so its text ends with the three spaces.
            Assert.Equal(channelNode.GetDisplayText(name) + "   ", channelNode.TreeNode.Text);
            TreeListNode sensorNode = Node(h, sensor);
            Assert.Equal(sensorNode.GetDisplayText(name) + "   " + sensorNode.GetDisplayText(mode), sensorNode.TreeNode.Text);
        }
    }

    private static TreeListNode Node(Harness h, ConfigItem item)
    {
        // The lookup is done by reflection. The tests read Bounds and Text from the TreeNode of
        // the node it returns.
        return (TreeListNode)Reflect.Call(h.Tree, "FindNodeByConfigItem", item);
    }

    /// <summary>
    /// Drags the item's node onto the target's row as Mono's tree reports it: the press on the node, the ItemDrag of the
    /// node under the mouse, then the drop (key state 8: Ctrl held).
    /// </summary>
    private static void Drag(Harness h, ConfigItem item, ConfigItem target, int keyState)
    {
        TreeListNode node = Node(h, item);
        Rectangle row = node.TreeNode.Bounds;
        // The press lands 5 pixels into the dragged item's row at half its height.
        Reflect.Call(h.Tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0));
        TreeNode onto = Node(h, target).TreeNode;
        Reflect.Call(h.Tree, "OnItemDrag", new ItemDragEventArgs(MouseButtons.Left, onto));
        // The drop point is the target row's middle, 5 pixels in, converted to screen coordinates
        // because DragEventArgs carries its X and Y in screen coordinates.
        Point point = h.Tree.PointToScreen(new Point(onto.Bounds.X + 5, onto.Bounds.Y + onto.Bounds.Height / 2));
        // The data object wraps the dragged node. Move and Copy are allowed, and Move is the
        // effect offered.
        Reflect.Call(h.Tree, "OnDragDrop", new DragEventArgs(new DataObject(node), keyState, point.X, point.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.Move));
        Application.DoEvents();
    }

    /// <summary>Opens the item's name editor, types the text into it and presses the key there.</summary>
    private static void TypeInCell(Harness h, ConfigItem item, string text, Keys key)
    {
        h.Tree.SelectItem(item, true);
        h.Tree.FocusedColumn = (TreeListColumn)Reflect.Get(h.Dialog, "colName");
        h.Tree.ShowEditor();
        // The text goes into the editor's inner MaskBox. Enter or Escape then goes through
        // ProcessDialogKey, the path a real key press on the box takes.
        TextBox box = ((TextEdit)h.Tree.ActiveEditor).MaskBox;
        box.Text = text;
        Reflect.Call(box, "ProcessDialogKey", key);
        Application.DoEvents();
    }

    private static void EditCell(Harness h, ConfigItem item, string column, object value)
    {
        h.Tree.SelectItem(item, true);
        h.Tree.FocusedColumn = (TreeListColumn)Reflect.Get(h.Dialog, column);
        h.Tree.ShowEditor();
        // The value is put on the editor rather than typed, and CloseEditor then commits it to the
        // cell and the item.
        h.Tree.ActiveEditor.EditValue = value;
        h.Tree.CloseEditor();
        Application.DoEvents();
    }
}
