/*
 * Exercises the AFDX filter block through its user interface without a person at the keyboard.
 * Each test builds a Harness that assigns a fresh network to the shared system factory and then
 * creates a block and its control. It reaches private fields and event handlers through Reflect,
 * and answers any dialog the handler opens with a callback registered beforehand through
 * Dialogs.OnDialog. It then checks two results: the block's private condition list and the events
 * held by the checker of the hook the block registered with the application. Other tests
 * round-trip a block through Part006.SaveAndLoad, drive the hardware filter dialog, and set BAG
 * and frame-status values on the flags tab.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CSystemFactory = AFDXDataModel.NET.CSystemFactory;
using Application = System.Windows.Forms.Application;
using HostStart.Afdx006;
using HostStart.Parts;
using JaldaNex.AFDX.FilterBlock;
using JaldaNex.AFDX.FilterBlock.Controls;
using Xunit;

public class FilterBlockTests
{
    /// <summary>
    /// Builds one block per test and gives short access to the things most assertions read. Dispose
    /// only disposes Block, so a test that builds a second FilterBlock must dispose it itself.
    /// </summary>
    private sealed class Harness : IDisposable
    {
        public readonly AfdxApplication App = new AfdxApplication(2);
        public readonly FilterBlock Block;
        public readonly FilterBlockControl Control;

        public Harness()
        {
            // The system factory is a shared singleton, so it is given a newly created network
            // before the block is built; messages a test adds to the network therefore do not
            // reach later tests.
            CSystemFactory.Instance.ActualSystem = AfdxNetwork.Create();
            Block = new FilterBlock(App);
            Control = (FilterBlockControl)Block.Control;
        }

        /// <summary>
        /// Returns the most recently added hook, so after a test creates a second FilterBlock it
        /// would point at that block's hook rather than at Block's.
        /// </summary>
        public AfdxFilterBlockHook Hook
        {
            get { return App.Hooks.Last(); }
        }

        /// <summary>
        /// Reads the configuration's non-public FilterConditions on every access, so each assertion
        /// sees the list as it is at that moment.
        /// </summary>
        public IList Conditions
        {
            get { return (IList)Reflect.Get(Block.Configuration, "FilterConditions"); }
        }

        public void Dispose()
        {
            Block.Dispose();
        }
    }

    [Fact]
    public void ModeAndEnableButton_SetTheHook()
    {
        using (Harness h = new Harness())
        {
            // Setting SelectedIndex on the inner combo box is taken as the user's choice; the cast
            // relies on the OperationMode value matching its position in the list.
            ToolStripComboBoxEx mode = (ToolStripComboBoxEx)Reflect.Get(h.Control, "mTypeComboBox");
            mode.ComboBoxExControl.SelectedIndex = (int)OperationMode.BlockFilter;
            Assert.Equal(OperationMode.BlockFilter, h.Block.Configuration.OperationMode);
            Assert.False(h.Hook.BlockUnconfigured);

            // The expected hook state is read before the click, so the assertion holds whichever
            // state the configuration starts in.
            bool enabled = h.Block.Configuration.FilterEnabled;
            ((ToolStripButton)Reflect.Get(h.Control, "mEnableFilterButton")).PerformClick();
            Assert.Equal(!enabled, h.Hook.BlockEnabled);
        }
    }

    [Fact]
    public void MessageFromDatabase_BecomesAConfiguredEvent()
    {
        using (Harness h = new Harness())
        {
            // The application hands out these picked names when the block asks the user for
            // database symbols; the add-from-database handler below consumes them.
            h.App.SymbolPicks.Add("EngineSpeed");
            Reflect.Call(Reflect.Get(h.Control, "mMessageFilterView"), "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);

            MessageCondition condition = h.Conditions.OfType<MessageCondition>().Single();
            // The expected ID is the shift and OR traced out: 0x0102 << 16 gives 0x01020000, and
            // OR 0x20 gives 0x01020020.
            Assert.Equal((0x0102u << 16) | 0x20u, condition.MessageID);
            // ConfiguredPacket is not public, so it is read by reflection; the condition counts as
            // registered only if that same packet object is among the checker's events.
            Assert.Contains(Reflect.Get(condition, "ConfiguredPacket"), h.Hook.Checker.Events);
        }
    }

    [Fact]
    public void MessageNameOnTwoLinks_BecomesTwoConditions()
    {
        using (Harness h = new Harness())
        {
            AFDXDataModel.NET.ISystem system = CSystemFactory.Instance.ActualSystem;
            // Adds a second message with the same name on another virtual link, taken from the
            // network the harness installed.
            AFDXDataModel.NET.IVirtualLink cabin = system.VirtualLinks.Values.First(l => l.Name == "VL_Cabin");
            ((AFDXDataModel.NET.Messages)system.Messages).Add(new AFDXDataModel.NET.Message("EngineSpeed", cabin, 0x40, 0x40, 0x0A020101));
            h.App.SymbolPicks.Add("EngineSpeed");
            Reflect.Call(Reflect.Get(h.Control, "mMessageFilterView"), "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);

            MessageCondition[] conditions = h.Conditions.OfType<MessageCondition>().ToArray();
            // Both IDs are sorted before comparing, so the order in which the block adds the two
            // conditions does not matter: 0x01020020 sorts before 0x02010040.
            Assert.Equal(new[] { (0x0102u << 16) | 0x20u, (0x0201u << 16) | 0x40u }, conditions.Select(c => c.MessageID).OrderBy(id => id));
            // Each condition filters through its own packet, and no other packet is left in the checker.
            Assert.Equal(2, h.Hook.Checker.Events.Count);
            Assert.All(conditions, c => Assert.Contains(Reflect.Get(c, "ConfiguredPacket"), h.Hook.Checker.Events));
        }
    }

    [Fact]
    public void TxApplicationDialog_AddsASourceIPCondition()
    {
        using (Harness h = new Harness())
        {
            // The callback is registered before the menu handler is called, because that handler
            // is what shows the dialog; the callback fills the source address and presses OK.
            Dialogs.OnDialog<AddRawFrameFilterWindow>(form =>
            {
                form.Controls["Source IP"].Text = "10.1.1.2";
                ((Button)form.Controls["OK"]).PerformClick();
            });
            Reflect.Call(Reflect.Get(h.Control, "mTxAppFilterView"), "MenuItemPacketAdd_Click", null, EventArgs.Empty);

            // Single also proves that one dialog produces exactly one address condition.
            FilterCondition condition = h.Conditions.OfType<FilterCondition>().Single();
            Assert.Equal("10.1.1.2", condition.Address.ToString());
            Assert.True(condition.Enabled);
        }
    }

    [Fact]
    public void VLDialog_RejectsABadNumberAndTakesTheLink()
    {
        using (Harness h = new Harness())
        {
            Dialogs.OnDialog<AddVLMessageFilterWindow>(form =>
            {
                // "0x1zz" is not a valid hexadecimal number, so OK must be refused and the dialog
                // must stay open; the second OK with "0x201" is the one that closes it.
                form.Controls["VL ID"].Text = "0x1zz";
                ((Button)form.Controls["OK"]).PerformClick();
                Assert.True(form.Visible);
                form.Controls["VL ID"].Text = "0x201";
                ((Button)form.Controls["OK"]).PerformClick();
            });
            Reflect.Call(Reflect.Get(h.Control, "mRxAppFilterView"), "ToolStripMenuItemAdd_Click", null, EventArgs.Empty);

            FilterCondition condition = h.Conditions.OfType<FilterCondition>().Single();
            Assert.Equal(0x201, condition.Identifier);
            // The name is not typed in the dialog, so the block has to find it by looking up
            // identifier 0x201 among the installed network's virtual links.
            Assert.Equal("VL_Cabin", condition.Name);
            Assert.True(condition.Enabled);
        }
    }

    [Fact]
    public void RefusedDuplicate_LeavesNoPacketAfterItsRowIsDeleted()
    {
        using (Harness h = new Harness())
        {
            object view = Reflect.Get(h.Control, "mMessageFilterView");
            h.App.SymbolPicks.Add("EngineSpeed");
            Reflect.Call(view, "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);
            // The handler is declared null first so the lambda can refer to itself and unsubscribe
            // once it has found the message box.
            EventHandler answer = null;
            answer = delegate
            {
                // The refusal box is found by its type name among the open forms; the handler
                // keeps running on each idle until the box is visible.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    Application.Idle -= answer;
                    // Setting DialogResult closes the modal box, so the second add call can
                    // return.
                    box.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += answer;
            // Adds the same symbol a second time, which the block refuses with the message box
            // answered above.
            Reflect.Call(view, "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);
            // Still one condition after the refused duplicate.
            Assert.Single(h.Conditions);

            // Deleting the only row must leave the checker empty; any packet created by the
            // refused duplicate would still be listed.
            Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(view, "GridView").SelectRow(0);
            Reflect.Call(view, "DeleteToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Empty(h.Hook.Checker.Events);
        }
    }

    [Fact]
    public void RefusedMessageID_PutsTheRowsIDBack()
    {
        using (Harness h = new Harness())
        {
            object view = Reflect.Get(h.Control, "mMessageFilterView");
            // Creates two rows, with message IDs 25 and 30, through the add dialog.
            foreach (string id in new[] { "25", "30" })
            {
                Dialogs.OnDialog<AddMessageFilterWindow>(form =>
                {
                    form.Controls["Message ID"].Text = id;
                    ((Button)form.Controls["OK"]).PerformClick();
                });
                Reflect.Call(view, "MenuItemPacketAdd_Click", null, EventArgs.Empty);
            }
            var grid = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(view, "GridView");
            grid.FocusedRowHandle = 0;
            grid.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(view, "mMessageIDColumn");

            // a duplicate typed over 25 (key by key) is refused and 25 comes back; nothing new is registered
            grid.ShowEditor();
            // Answers the refusal box that appears when the edited value collides with an existing
            // ID.
            Dialogs.OnDialog<Form>(box => box.DialogResult = DialogResult.OK);
            // Text is set first to "3" and then to "30" to mimic typing key by key, so validation
            // also sees the partial value.
            grid.ActiveEditor.Text = "3";
            grid.ActiveEditor.Text = "30";
            grid.ActiveEditor.SendKey(new KeyEventArgs(Keys.Enter));
            // IDs 25 and 30 are both still present, so the edited row took back 25 rather than
            // becoming a second 30.
            Assert.Equal(new uint[] { 25, 30 }, h.Conditions.OfType<MessageCondition>().Select(c => c.MessageID).OrderBy(i => i));
            // Two events means the refused edit registered no additional packet with the checker.
            Assert.Equal(2, h.Hook.Checker.Events.Count);

            // "abc" is refused and 25 comes back
            grid.ShowEditor();
            // Same key-by-key entry, this time with text that is not a number.
            grid.ActiveEditor.Text = "ab";
            grid.ActiveEditor.Text = "abc";
            grid.ActiveEditor.SendKey(new KeyEventArgs(Keys.Enter));
            // After Enter, the editor shows the row's previous ID again instead of the rejected
            // text.
            Assert.Equal("25", grid.ActiveEditor.Text);
        }
    }

    [Fact]
    public void TxAppFromDatabase_DialogsOKBesideItsGridAddsThePickedApplication()
    {
        using (Harness h = new Harness())
        {
            Dialogs.OnDialog<AddDBCApplication>(form =>
            {
                Button ok = (Button)Reflect.Get(form, "mButtonOK");
                // Layout checks: the OK button must not overlap the grid and must lie wholly
                // inside the dialog's client area.
                Assert.False(ok.Bounds.IntersectsWith(((Control)Reflect.Get(form, "mGridControl")).Bounds));
                Assert.True(form.ClientRectangle.Contains(ok.Bounds));
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(form, "mGridView");
                view.ClearSelection();
                // Selection is cleared first so that only the second application, row index 1, is
                // picked.
                view.SelectRow(1);
                ok.PerformClick();
            });
            Reflect.Call(Reflect.Get(h.Control, "mTxAppFilterView"), "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);

            Assert.Equal("10.1.1.1", h.Conditions.OfType<FilterCondition>().Single().Address.ToString());
        }
    }

    [Fact]
    public void MessageIDTypedAndTab_IsKeptAndTheFocusGoesToTheToolStrip()
    {
        using (Harness h = new Harness())
        using (Form form = new Form())
        {
            // The control is hosted in a shown form so that focus can actually move; without a
            // visible window no control can become focused.
            h.Control.Dock = DockStyle.Fill;
            form.Controls.Add(h.Control);
            form.Show();
            object view = Reflect.Get(h.Control, "mMessageFilterView");
            Dialogs.OnDialog<AddMessageFilterWindow>(dialog =>
            {
                dialog.Controls["Message ID"].Text = "25";
                ((Button)dialog.Controls["OK"]).PerformClick();
            });
            Reflect.Call(view, "MenuItemPacketAdd_Click", null, EventArgs.Empty);
            var grid = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(view, "GridView");
            grid.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(view, "mMessageIDColumn");
            grid.ShowEditor();
            // Enters a new ID, 26, over the row's existing 25.
            grid.ActiveEditor.Text = "26";
            // Sends Tab straight to the editor's inner mask box, as the key path would; DoEvents
            // then lets the resulting focus change be processed.
            Reflect.Call(((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox, "ProcessDialogKey", Keys.Tab);
            Application.DoEvents();

            // the grid does not use the Tab key: the value is kept and the focus goes on to the part's tool strip
            Assert.Equal(26u, h.Conditions.OfType<MessageCondition>().Single().MessageID);
            // Focus must have left the grid for the control's tool strip.
            Assert.True(Reflect.Get<ToolStrip>(h.Control, "mToolStrip").Focused);
        }
    }

    [Fact]
    public void MessageDialog_AddsAnActiveCondition()
    {
        using (Harness h = new Harness())
        {
            Dialogs.OnDialog<AddMessageFilterWindow>(form =>
            {
                // Entered in hexadecimal; this is the same value as the database-derived ID
                // 0x01020020 checked above.
                form.Controls["Message ID"].Text = "0x01020020";
                ((Button)form.Controls["OK"]).PerformClick();
            });
            Reflect.Call(Reflect.Get(h.Control, "mMessageFilterView"), "MenuItemPacketAdd_Click", null, EventArgs.Empty);

            Assert.True(h.Conditions.OfType<MessageCondition>().Single().Enabled);
            // One event: the new condition is active, so its packet is registered at once.
            Assert.Single(h.Hook.Checker.Events);
        }
    }

    [Fact]
    public void Help_AsksTheHostForTheTabsTopic()
    {
        using (Harness h = new Harness())
        {
            h.Block.HelpRequested();
            // The block's request reaches the host, and the last topic the host recorded must be
            // this one.
            Assert.Equal(33050u, h.App.HelpTopics.Last());
        }
    }

    [Fact]
    public void HardwareDialog_AddsADestinationFilter()
    {
        using (Harness h = new Harness())
        {
            // A second block built with the same application, given an empty hardware filter list
            // so the dialog starts with no rows.
            FilterBlock block = new FilterBlock(h.App);
            block.HWFilter = new ArrayList();
            Dialogs.OnDialog<AddVLMessageFilterWindow>(form =>
            {
                form.Controls["VL ID"].Text = "0x101";
                ((Button)form.Controls["OK"]).PerformClick();
            });
            // The hardware dialog's add command opens the VL dialog, whose answer is registered
            // above; OK then commits the dialog back to the block.
            Dialogs.OnDialog<HardwareFilterDlg>(dialog =>
            {
                Reflect.Call(Reflect.Get(dialog, "mHWDestFilterView"), "AddToolStripMenuItem_Click", null, EventArgs.Empty);
                ((Button)Reflect.Get(dialog, "mButtonOK")).PerformClick();
            });
            block.ShowHWDialog();

            // The destination filter is stored with this code and mask; the element list is read
            // through the shared interface because the list is untyped.
            Assert.Contains(block.HWFilter.Cast<JaldaNex.IAFDXHWFilterBlockElement>(), e => e.Code == 0x030000000101L && e.Mask == 0xFFFF);
            block.Dispose();
        }
    }

    [Fact]
    public void HardwareSourceRowEdited_ReplacesItsFilter()
    {
        using (Harness h = new Harness())
        {
            FilterBlock block = new FilterBlock(h.App);
            // Starts with one source filter so the dialog shows one row to edit; the element's
            // values are given directly rather than through a dialog.
            block.HWFilter = new ArrayList { new AFDXHWFilterBlockElement { Field = 3, Code = 0x0A010101L, Mask = 0xFFFFFFL } };
            Dialogs.OnDialog<AddRawFrameFilterWindow>(form =>
            {
                form.Controls["Code"].Text = "0x0A010102";
                ((Button)form.Controls["OK"]).PerformClick();
            });
            Dialogs.OnDialog<HardwareFilterDlg>(dialog =>
            {
                object view = Reflect.Get(dialog, "mHWSrcFilterView");
                DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(view, "GridView");
                gridView.SelectRow(0);
                System.Drawing.Rectangle cell = gridView.GridControl.GetCellDisplayRectangle(0, 0, false);
                // Double-clicks the middle of cell (0,0) through the view's non-public handler,
                // which opens the raw frame dialog answered above with the new code.
                Reflect.Call(view, "DoRowDoubleClick", new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                ((Button)Reflect.Get(dialog, "mButtonOK")).PerformClick();
            });
            block.ShowHWDialog();

            // The edited filter takes the old one's place; the old code is filtered no more.
            JaldaNex.IAFDXHWFilterBlockElement element = block.HWFilter.Cast<JaldaNex.IAFDXHWFilterBlockElement>().Single();
            // Single shows the old 0x0A010101 entry was replaced, not kept beside the new one.
            Assert.Equal(0x0A010102L, element.Code);
            block.Dispose();
        }
    }

    [Fact]
    public void SavedBlock_LoadsWithItsConditions()
    {
        using (Harness h = new Harness())
        {
            h.Block.Configuration.OperationMode = OperationMode.BlockFilter;
            h.App.SymbolPicks.Add("Altitude");
            Reflect.Call(Reflect.Get(h.Control, "mMessageFilterView"), "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);

            // Returns a new block built from the saved data; it is separate from the harness and
            // must be disposed here.
            FilterBlock loaded = Part006.SaveAndLoad(h.Block, h.App);

            Assert.Equal(OperationMode.BlockFilter, loaded.Configuration.OperationMode);
            MessageCondition condition = ((IList)Reflect.Get(loaded.Configuration, "FilterConditions")).OfType<MessageCondition>().Single();
            // Traced: 0x0101 << 16 gives 0x01010000, and OR 0x10 gives 0x01010010.
            Assert.Equal((0x0101u << 16) | 0x10u, condition.MessageID);
            loaded.Dispose();
        }
    }

    [Fact]
    public void PastedTracePacket_AddsItsMessage()
    {
        using (Harness h = new Harness())
        {
            JaldaNex.DataExchange.ExchangeDataList list = new JaldaNex.DataExchange.ExchangeDataList();
            // The ID is built the same way: 0x0201 << 16 gives 0x02010000, and OR 0x30 gives
            // 0x02010030.
            list.AddSymbolicData(new JaldaNex.SymbolSelectionItem { ItemType = JaldaNex.SymbolItemType.Message, ID = (0x0201 << 16) | 0x30 }, null);
            // The list is first passed through the drag-and-drop path, and the data that path
            // keeps is then placed on the application's clipboard for the paste handler to read.
            JaldaNex.DataExchange.DragAndDrop.DragDataList(list);
            JaldaNex.DataExchange.Clipboard.Data = JaldaNex.DataExchange.DragAndDrop.LastDragData;

            Reflect.Call(Reflect.Get(h.Control, "mMessageFilterView"), "PasteToolStripMenuItem_Click", null, EventArgs.Empty);

            MessageCondition condition = h.Conditions.OfType<MessageCondition>().Single();
            Assert.Equal((0x0201u << 16) | 0x30u, condition.MessageID);
        }
    }

    [Fact]
    public void BagTab_MinimumAndMaximumMakeAFlagsCondition()
    {
        using (Harness h = new Harness())
        {
            BagFlagsFilterView view = (BagFlagsFilterView)Reflect.Get(h.Control, "mBagFlagsFilterView");
            ((CheckBox)Reflect.Get(view, "mBAGMinActive")).Checked = true;
            ((TextBox)Reflect.Get(view, "mBAGMinValue")).Text = "4";
            ((CheckBox)Reflect.Get(view, "mBAGMaxActive")).Checked = true;
            ((TextBox)Reflect.Get(view, "mBAGMaxValue")).Text = "64";

            FlagsCondition condition = h.Conditions.OfType<FlagsCondition>().Single();
            Assert.Equal(4u, condition.MinBAG);
            Assert.Equal(64u, condition.MaxBAG);

            ((CheckBox)Reflect.Get(view, "mBAGMinActive")).Checked = false;
            ((CheckBox)Reflect.Get(view, "mBAGMaxActive")).Checked = false;
            Assert.Empty(h.Conditions.OfType<FlagsCondition>());
        }
    }

    [Fact]
    public void BagTab_ConditionOnAChannel_LoadsWithItsChannel()
    {
        using (Harness h = new Harness())
        {
            // The block's selected channel is 2, yet the loaded condition is expected to carry
            // channel number 1: the condition's number is one less than the selection.
            h.Block.SelectedChannel = 2;
            BagFlagsFilterView view = (BagFlagsFilterView)Reflect.Get(h.Control, "mBagFlagsFilterView");
            ((CheckBox)Reflect.Get(view, "mBAGMinActive")).Checked = true;
            ((TextBox)Reflect.Get(view, "mBAGMinValue")).Text = "4";

            FilterBlock loaded = Part006.SaveAndLoad(h.Block, h.App);

            FlagsCondition condition = ((IList)Reflect.Get(loaded.Configuration, "FilterConditions")).OfType<FlagsCondition>().Single();
            Assert.Equal(1u, condition.AppChannel.ChannelNumber);
            // Besides its number, the channel keeps its bus type across the save and load.
            Assert.Equal(JaldaNex.BusType.BusType_AFDX, condition.AppChannel.BusType);
            loaded.Dispose();
        }
    }

    [Fact]
    public void FlagsTab_FrameStatusGivesMaskAndFlags()
    {
        using (Harness h = new Harness())
        {
            BagFlagsFilterView view = (BagFlagsFilterView)Reflect.Get(h.Control, "mBagFlagsFilterView");
            // Index 0 set Activated and index 1 set Deactivated; the handler is called directly
            // because setting Activation alone raises no event here.
            view.FrameStatus[0].Activation = FlagInfo.State.Activated;
            view.FrameStatus[1].Activation = FlagInfo.State.Deactivated;
            Reflect.Call(view, "OnFrameStatusValueChanged", null, EventArgs.Empty);

            FlagsCondition condition = h.Conditions.OfType<FlagsCondition>().Single();
            // Both states take part in the match, so the mask has bits 0 and 1 (0x3); only the
            // activated bit must be set, so the flags are 0x1.
            Assert.Equal(0x3u, condition.Mask);
            Assert.Equal(0x1u, condition.Flags);
        }
    }

    [Fact]
    public void Overview_ShowsPassInGreenAndBlockInRed()
    {
        using (Harness h = new Harness())
        {
            DevExpress.XtraGrid.Columns.GridColumn passStop = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(Reflect.Get(h.Control, "mOverviewControl"), "mPassStopColumn");
            ToolStripComboBoxEx mode = (ToolStripComboBoxEx)Reflect.Get(h.Control, "mTypeComboBox");

            // The overview's pass/stop column colours follow the mode: red for a block filter,
            // green for a pass filter.
            mode.ComboBoxExControl.SelectedIndex = (int)OperationMode.BlockFilter;
            Assert.Equal(System.Drawing.Color.Red, passStop.AppearanceCell.ForeColor);
            mode.ComboBoxExControl.SelectedIndex = (int)OperationMode.PassFilter;
            Assert.Equal(System.Drawing.Color.Green, passStop.AppearanceCell.ForeColor);
        }
    }

    [Fact]
    public void ChannelOfAView_IsSetOnItsConditionsAndRegistered()
    {
        using (Harness h = new Harness())
        {
            Dialogs.OnDialog<AddRawFrameFilterWindow>(form =>
            {
                form.Controls["Source IP"].Text = "10.1.1.2";
                ((Button)form.Controls["OK"]).PerformClick();
            });
            IFilterView view = (IFilterView)Reflect.Get(h.Control, "mTxAppFilterView");
            Reflect.Call(view, "MenuItemPacketAdd_Click", null, EventArgs.Empty);

            // A view given channel 2 puts channel number 1 on its conditions, the same offset as
            // the saved-block test; channel 0 maps to the wildcard channel.
            view.SetChannelNumber(2);

            FilterCondition condition = h.Conditions.OfType<FilterCondition>().Single();
            Assert.Equal(1u, condition.AppChannel.ChannelNumber);

            view.SetChannelNumber(0);
            Assert.Equal(JaldaNex.ApplicationChannel.CHANNEL_WILDCARD, condition.AppChannel.ChannelNumber);
        }
    }

    [Fact]
    public void DisableAll_SwitchesTheMessageConditionsOff()
    {
        using (Harness h = new Harness())
        {
            h.App.SymbolPicks.Add("EngineSpeed");
            Reflect.Call(Reflect.Get(h.Control, "mMessageFilterView"), "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);

            // The control's non-public handlers are called directly; each one changes the existing
            // condition in place.
            Reflect.Call(h.Control, "OnDisableAll", null, EventArgs.Empty);
            Assert.False(h.Conditions.OfType<MessageCondition>().Single().Enabled);
            Reflect.Call(h.Control, "OnEnableAll", null, EventArgs.Empty);
            Assert.True(h.Conditions.OfType<MessageCondition>().Single().Enabled);
        }
    }

    [Fact]
    public void ActiveCheckToggled_SwitchesTheConditionOffBeforeTheCellIsLeft()
    {
        using (Harness h = new Harness())
        {
            h.App.SymbolPicks.Add("EngineSpeed");
            object view = Reflect.Get(h.Control, "mMessageFilterView");
            Reflect.Call(view, "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);
            var grid = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(view, "GridView");
            grid.FocusedRowHandle = 0;
            // The Active column's editor is opened on the first row.
            grid.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(view, "mActiveColumn");

            grid.ShowEditor();
            ((DevExpress.XtraEditors.CheckEdit)grid.ActiveEditor).Toggle();
            Assert.False(h.Conditions.OfType<MessageCondition>().Single().Enabled);
            Assert.Empty(h.Hook.Checker.Events);
        }
    }

    [Fact]
    public void CtrlClickOnAMessageIdAddsTheRowToTheSelectionAndOpensNoEditor()
    {
        using (Harness h = new Harness())
        {
            // Two names produce two rows: row 0 is selected first, and the click then lands on row
            // 1.
            h.App.SymbolPicks.AddRange(new[] { "EngineSpeed", "Altitude" });
            object view = Reflect.Get(h.Control, "mMessageFilterView");
            Reflect.Call(view, "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);
            var gridView = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(view, "GridView");
            gridView.ClearSelection();
            gridView.FocusedRowHandle = 0;
            gridView.SelectRow(0);
            var grid = gridView.GridControl;
            // Finds the grid column whose Tag is the view's message ID column and takes the
            // display rectangle of its cell in row 1; the click goes to the middle of that cell.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == Reflect.Get(view, "mMessageIDColumn")).Index, 1, false);
            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            // Ctrl held through the click, as Mono reports it
            byte[] keys = Reflect.Get<byte[]>(Reflect.Get(typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11"), "Keyboard"), "key_state_table");
            // Setting the high bit marks the Control key as down in the X11 keyboard's state
            // table; the finally block clears that bit so later tests do not see Control held.
            keys[(int)Keys.ControlKey] |= 0x80;
            try
            {
                // Down and up are sent to the grid itself, as one left click with Control held.
                Reflect.Call(grid, "OnMouseDown", click);
                Reflect.Call(grid, "OnMouseUp", click);
            }
            finally
            {
                keys[(int)Keys.ControlKey] &= 0x7f;
            }
            // Both rows end up selected, and no cell editor was opened by the click.
            Assert.Equal(new[] { 0, 1 }, gridView.GetSelectedRows());
            Assert.Null(gridView.ActiveEditor);
        }
    }

    [Fact]
    public void NetworkChange_KeepsTheConditions()
    {
        using (Harness h = new Harness())
        {
            h.App.SymbolPicks.Add("EngineSpeed");
            Reflect.Call(Reflect.Get(h.Control, "mMessageFilterView"), "AddFromDBCToolStripMenuItem_Click", null, EventArgs.Empty);

            // The block collects the addresses the new network knows; it removes no condition.
            CSystemFactory.Instance.ActualSystem = AfdxNetwork.Create();
            // The one message condition is still present after the system factory gets a different
            // network instance.
            Assert.Single(h.Conditions.OfType<MessageCondition>());
        }
    }
}
