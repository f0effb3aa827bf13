/*
 * Drives the FlexRay filter block through its own toolbar, grid views, command handlers and
 * dialogs, then checks the filter lists, the configuration and the hook state that result. Every
 * test builds a fresh Harness and disposes it, so no filter or setting carries over from one test
 * to the next. Private controls and handlers are reached by name through Reflect, so renaming a
 * field or handler in the block breaks these tests at run time rather than at compile time.
 * Dialogs are answered by handlers registered with Dialogs.OnDialog before the command that opens
 * them runs. Drags go through DragAndDrop, whose payload is read back from LastDragData.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using HostStart.Parts;
using JaldaNex.DataExchange;
using JaldaNex.FlexRay.FilterBlock;
using JaldaNex.FlexRay.FilterBlock.Controls;
using Xunit;

public class FilterBlockTests
{
    /// <summary>
    /// Fails the test unless the list holds exactly one element, then returns that element, so
    /// callers can read one filter's fields without a separate count check.
    /// </summary>
    private static object Only(IList list)
    {
        Assert.Single(list);
        return list[0];
    }

    [Fact]
    public void ToggleAndMode_SetTheHook()
    {
        using (Harness h = new Harness())
        {
            ToolStripButton toggle = (ToolStripButton)Reflect.Get(h.Main, "mToolStripButtonToggle");
            // Checked is forced to false first to fix the start state. The Activated assertion
            // then compares against whatever Checked the click left, so it holds whether or not
            // the button toggles itself.
            toggle.Checked = false;
            toggle.PerformClick();
            Assert.True(h.Hook.BlockEnabled);
            Assert.Equal(toggle.Checked, h.Hook.Activated);

            ToolStripComboBoxEx mode = (ToolStripComboBoxEx)Reflect.Get(h.Main, "mToolStripComboBoxFilterType");
            // Index 1 of the mode combo must select OperationMode.BlockFilter and clear
            // BlockUnconfigured. Going back to index 0 must set BlockUnconfigured again, so the
            // hook follows the change in both directions.
            mode.ComboBoxExControl.SelectedIndex = 1;
            Assert.Equal(OperationMode.BlockFilter, Reflect.Get(h.Configuration, "FilterMode"));
            Assert.False(h.Hook.BlockUnconfigured);
            mode.ComboBoxExControl.SelectedIndex = 0;
            Assert.True(h.Hook.BlockUnconfigured);
        }
    }

    [Fact]
    public void AddFromDatabase_FramePduAndEcu()
    {
        using (Harness h = new Harness())
        {
            // SymbolPicks is what the add-from-database command receives as the chosen symbol.
            // Slot 12 and sender Brake, asserted below, come from the database behind h.App and
            // not from the test.
            h.App.SymbolPicks.Add("BrakeStatus");
            h.Run("mFrameFilterControl", "mCommandAddFromDatabase");
            object frame = Only(h.Filters("FrameFilters"));
            Assert.Equal("BrakeStatus", Reflect.Get(frame, "Name"));
            Assert.Equal(12, Reflect.Get(frame, "SlotID1"));
            Assert.Equal("Brake", Reflect.Get(frame, "SendNode"));

            // Cleared between commands so that each command sees only its own pick.
            h.App.SymbolPicks.Clear();
            h.App.SymbolPicks.Add("EngineStatus");
            h.Run("mPDUFilterControl", "mCommandAddFromDatabase");
            // One frame pick in the PDU view adds both of that frame's PDUs, in this order.
            Assert.Equal(new[] { "EngineSpeed", "EngineTemp" }, h.Filters("PDUFilters").Cast<object>().Select(p => (string)Reflect.Get(p, "Name")));

            h.App.SymbolPicks.Clear();
            h.App.SymbolPicks.Add("Gateway");
            h.Run("mECUFilterControl", "mCommandAddFromDatabase");
            Assert.Equal("Gateway", Reflect.Get(Only(h.Filters("ECUFilters")), "Name"));
            // An enabled frame filter puts its ConfigEvent into the hook's checker.
            // FrameRows_EnableCopyPasteGroupAndDelete checks that deactivation takes it out again.
            Assert.Contains(Reflect.Get(frame, "ConfigEvent"), h.Hook.Checker.Events);
        }
    }

    [Fact]
    public void RawFrameAndSlotRangeDialogs_AddFilters()
    {
        using (Harness h = new Harness())
        {
            // The answer is registered before h.Run because the window opens inside that call. The
            // handler fills the fields as text, just as a user would type them.
            Dialogs.OnDialog<AddRawFrameFilterWindow>(form =>
            {
                ((TextBox)Reflect.Get(form, "mTextBoxSlotID")).Text = "7";
                ((TextBox)Reflect.Get(form, "mTextBoxBaseCycle")).Text = "6";
                ((ComboBox)Reflect.Get(form, "mComboBoxCycleRepetition")).Text = "4";
                ((Button)Reflect.Get(form, "mButtonOK")).PerformClick();
            });
            h.Run("mFrameFilterControl", "mCommandAddRawFrameFilter");
            object raw = Only(h.Filters("FrameFilters"));
            Assert.Equal(7, Reflect.Get(raw, "SlotID1"));
            // A base cycle entered as 6 with a repetition of 4 is expected back as 2, which is 6
            // mod 4.
            Assert.Equal(2, Reflect.Get(raw, "BaseCycle"));
            Assert.Equal(4, Reflect.Get(raw, "CycleRepetition"));
            // A filter entered by slot has no link to the database, unlike the frame added in
            // AddFromDatabase_FramePduAndEcu.
            Assert.False((bool)Reflect.Get(raw, "HasDBConnection"));

            Dialogs.OnDialog<AddSlotRangeFilterWindow>(form =>
            {
                ((TextBox)Reflect.Get(form, "mTextBoxSlotID1")).Text = "3";
                ((TextBox)Reflect.Get(form, "mTextBoxSlotID2")).Text = "9";
                ((Button)Reflect.Get(form, "mButtonOK")).PerformClick();
            });
            h.Run("mFrameFilterControl", "mCommandAddSlotRangeFilter");
            // The range filter is appended after the raw frame, so it sits at index 1.
            object range = h.Filters("FrameFilters")[1];
            Assert.Equal(3, Reflect.Get(range, "SlotID1"));
            Assert.Equal(9, Reflect.Get(range, "SlotID2"));
        }
    }

    [Fact]
    public void SlotButton_EditsTheRawFrame()
    {
        using (Harness h = new Harness())
        {
            // The first argument is the slot, and the window below must open prefilled with it as
            // "4".
            Reflect.Call(h.Model, "CreateRawFrameFilter", 4, 0, 1, 1, 1);
            Control view = h.View("mFrameFilterControl");
            GridView grid = (GridView)Reflect.Get(view, "mGridViewFrames");
            // Both focus and selection are put on row 0 so that the slots button acts on this
            // frame.
            grid.FocusedRowHandle = 0;
            grid.SelectRow(0);
            Dialogs.OnDialog<AddRawFrameFilterWindow>(form =>
            {
                Assert.Equal("4", ((TextBox)Reflect.Get(form, "mTextBoxSlotID")).Text);
                ((TextBox)Reflect.Get(form, "mTextBoxSlotID")).Text = "21";
                ((Button)Reflect.Get(form, "mButtonOK")).PerformClick();
            });
            // The button handler is called directly with a null sender and a new EditorButton, as
            // a click on the slot cell's button would call it. Only then checks that the edit
            // changed the existing filter instead of adding a second one.
            Reflect.Call(view, "mInPlaceEditSlots_ButtonClick", null, new ButtonPressedEventArgs(new EditorButton()));
            Assert.Equal(21, Reflect.Get(Only(h.Filters("FrameFilters")), "SlotID1"));
        }
    }

    [Fact]
    public void SlotRange_EditedByItsButtonAndNotDraggedAsAFrame()
    {
        using (Harness h = new Harness())
        {
            // The range is created first so that it becomes row 0, and the raw frame with slot 4
            // comes second.
            Reflect.Call(h.Model, "CreateSlotRangeFilter", 10, 20, 0, 1, 1, 1);
            Reflect.Call(h.Model, "CreateRawFrameFilter", 4, 0, 1, 1, 1);
            // Dragging out GetDynamicFilters must leave the range behind. Exactly one item
            // therefore arrives, and the low 16 bits of its ID equal the raw frame's slot, 4.
            Reflect.Call(Reflect.Get(Reflect.Get(h.Block, "mComponent"), "DataExchangeServer"), "DragFrameData",
                Reflect.Call(h.Model, "GetDynamicFilters"), Reflect.Get(h.Block, "mComponent"));
            JaldaNex.SymbolSelectionItem dragged = ((ExchangeDataList)DragAndDrop.LastDragData.GetData("JaldaNex.DataExchange.List")).Items.Single();
            Assert.Equal(4, dragged.ID & 0xFFFF);

            Control view = h.View("mFrameFilterControl");
            GridView grid = (GridView)Reflect.Get(view, "mGridViewFrames");
            grid.FocusedRowHandle = 0;
            grid.SelectRow(0);
            // For a range row the same slots button opens the range window, prefilled with the
            // upper slot 20.
            Dialogs.OnDialog<AddSlotRangeFilterWindow>(form =>
            {
                Assert.Equal("20", ((TextBox)Reflect.Get(form, "mTextBoxSlotID2")).Text);
                ((TextBox)Reflect.Get(form, "mTextBoxSlotID1")).Text = "12";
                ((TextBox)Reflect.Get(form, "mTextBoxSlotID2")).Text = "30";
                ((Button)Reflect.Get(form, "mButtonOK")).PerformClick();
            });
            Reflect.Call(view, "mInPlaceEditSlots_ButtonClick", null, new ButtonPressedEventArgs(new EditorButton()));
            object range = h.Filters("FrameFilters")[0];
            Assert.Equal(12, Reflect.Get(range, "SlotID1"));
            Assert.Equal(30, Reflect.Get(range, "SlotID2"));
        }
    }

    [Fact]
    public void UpdateBitCommands_SetTheCondition()
    {
        using (Harness h = new Harness())
        {
            // The commands below act on the current selection, so every row is selected first.
            Reflect.Call(h.Model, "CreatePDUFilter", 103, h.App.NetworkName, h.App.NetworkName);
            h.Run("mPDUFilterControl", "mCmdSelectAll");
            h.Run("mPDUFilterControl", "mCommandSetUBit_1");
            object pdu = Only(h.Filters("PDUFilters"));
            Assert.Equal("1", Reflect.Get(pdu, "UpdateBit"));
            h.Run("mPDUFilterControl", "mCommandSetUBit_Ignore");
            // The same object now reads "*", so the command changes the filter in place rather
            // than replacing it.
            Assert.Equal("*", Reflect.Get(pdu, "UpdateBit"));
        }
    }

    [Fact]
    public void DragAndDrop_FramesInAndOut()
    {
        using (Harness h = new Harness())
        {
            // A frame symbol is dropped in as it would come from the host's symbol lists. Its ID
            // value must survive unchanged when the filter is dragged out again below.
            ExchangeDataList list = new ExchangeDataList();
            list.AddSymbolicData(new JaldaNex.SymbolSelectionItem
            {
                BusType = JaldaNex.BusType.FlexRay, ItemType = JaldaNex.SymbolItemType.Message, MessageName = "GatewayDiag",
                ID = 45 | (2 << 22) | (2 << 24), DatabaseName = h.App.NetworkName, NetworkName = h.App.NetworkName
            }, null);
            DragAndDrop.DragDataList(list);
            DataObject data = DragAndDrop.LastDragData;
            Control view = h.View("mFrameFilterControl");
            DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            // DragOver must accept the data with Copy before DragDrop runs, the same order Windows
            // Forms uses.
            Reflect.Call(view, "mGridControlFrames_DragOver", null, e);
            Assert.Equal(DragDropEffects.Copy, e.Effect);
            Reflect.Call(view, "mGridControlFrames_DragDrop", null, e);
            object frame = Only(h.Filters("FrameFilters"));
            Assert.Equal("GatewayDiag", Reflect.Get(frame, "Name"));

            // Dragging the dynamic filters out must reproduce the dropped name and the exact ID
            // value.
            Reflect.Call(Reflect.Get(Reflect.Get(h.Block, "mComponent"), "DataExchangeServer"), "DragFrameData",
                Reflect.Call(h.Model, "GetDynamicFilters"), Reflect.Get(h.Block, "mComponent"));
            JaldaNex.SymbolSelectionItem dragged = ((ExchangeDataList)DragAndDrop.LastDragData.GetData("JaldaNex.DataExchange.List")).Items.Single();
            Assert.Equal("GatewayDiag", dragged.MessageName);
            Assert.Equal(45 | (2 << 22) | (2 << 24), dragged.ID);

            // PDUs and ECUs dropped from the host's symbol lists.
            Drop(h, "mPDUFilterControl", "mGridControlPDUs", new JaldaNex.SymbolSelectionItem
            {
                BusType = JaldaNex.BusType.FlexRay, ItemType = JaldaNex.SymbolItemType.PDU, ID = 102,
                DatabaseName = h.App.NetworkName, NetworkName = h.App.NetworkName
            });
            // ID 102 resolves to EngineTemp in the harness database.
            Assert.Equal("EngineTemp", Reflect.Get(Only(h.Filters("PDUFilters")), "Name"));
            Drop(h, "mECUFilterControl", "mGridControlECUs", new JaldaNex.SymbolSelectionItem
            {
                BusType = JaldaNex.BusType.FlexRay, ItemType = JaldaNex.SymbolItemType.Node, Name = "Brake",
                DatabaseName = h.App.NetworkName, NetworkName = h.App.NetworkName
            });
            Assert.Equal("Brake", Reflect.Get(Only(h.Filters("ECUFilters")), "Name"));
        }
    }

    /// <summary>
    /// Builds a one-item symbol list, starts a drag with it, and feeds the resulting data to the
    /// named grid's DragOver and then DragDrop handler. The handler names are formed by appending
    /// _DragOver and _DragDrop to the grid field name.
    /// </summary>
    private static void Drop(Harness h, string view, string grid, JaldaNex.SymbolSelectionItem item)
    {
        ExchangeDataList list = new ExchangeDataList();
        list.AddSymbolicData(item, null);
        DragAndDrop.DragDataList(list);
        DragEventArgs e = new DragEventArgs(DragAndDrop.LastDragData, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
        Reflect.Call(h.View(view), grid + "_DragOver", null, e);
        Reflect.Call(h.View(view), grid + "_DragDrop", null, e);
    }

    [Fact]
    public void GroupByChannelAndMask_ShowsAGroupRowForEachLevel()
    {
        using (Harness h = new Harness())
        {
            Reflect.Call(h.Model, "CreateRawFrameFilter", 4, 0, 1, 1, 1);
            // The two frames differ only in their fourth argument. Grouped by channel and mask,
            // the expected 5 rows are one shared top-level group row, two second-level group rows
            // and the two frame rows.
            Reflect.Call(h.Model, "CreateRawFrameFilter", 5, 0, 1, 2, 1);
            h.Run("mFrameFilterControl", "mCommandGroupChannelAndMask");
            DataGridView grid = (DataGridView)Reflect.Get(h.View("mFrameFilterControl"), "mGridControlFrames");
            Assert.Equal(5, grid.Rows.Count);
        }
    }

    [Fact]
    public void FrameRows_EnableCopyPasteGroupAndDelete()
    {
        using (Harness h = new Harness())
        {
            Reflect.Call(h.Model, "CreateRawFrameFilter", 4, 0, 1, 1, 1);
            h.Run("mFrameFilterControl", "mCmdSelectAll");
            // Deactivation must clear Enabled and also take the frame's ConfigEvent out of the
            // checker.
            h.Run("mFrameFilterControl", "mCmdDeactivate");
            object frame = Only(h.Filters("FrameFilters"));
            Assert.False((bool)Reflect.Get(frame, "Enabled"));
            Assert.DoesNotContain(Reflect.Get(frame, "ConfigEvent"), h.Hook.Checker.Events);

            h.Run("mFrameFilterControl", "mCmdCopy");
            // Paste appends a copy after the original, carrying the same slot.
            h.Run("mFrameFilterControl", "mCmdPaste");
            Assert.Equal(2, h.Filters("FrameFilters").Count);
            Assert.Equal(4, Reflect.Get(h.Filters("FrameFilters")[1], "SlotID1"));

            h.Run("mFrameFilterControl", "mCommandGroupChannelAndMask");
            // After grouping, the view's configuration records GroupIndex 2 and the mask column
            // sits at group level 1.
            Assert.Equal(2, Reflect.Get(Reflect.Get(h.View("mFrameFilterControl"), "mConfig"), "GroupIndex"));
            Assert.Equal(1, ((DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(h.View("mFrameFilterControl"), "colChannelMask")).GroupIndex);

            h.Run("mFrameFilterControl", "mCmdSelectAll");
            // Deleting asks for confirmation, and any Form that appears is answered with Yes.
            Dialogs.OnDialog<Form>(box =>
            {
                box.DialogResult = DialogResult.Yes;
            });
            h.Run("mFrameFilterControl", "mDeleteSelectedFilters");
            Assert.Empty(h.Filters("FrameFilters"));
        }
    }

    [Fact]
    public void MaskList_OpensByAClickOnItsButtonAndSetsThePickedMask()
    {
        using (Harness h = new Harness())
        using (Form host = new Form { Width = 900, Height = 600 })
        {
            Reflect.Call(h.Model, "CreateRawFrameFilter", 25, 0, 1, 1, 1);
            // The block is docked into a shown form and messages are pumped so that the grid has a
            // real layout, which GetCellDisplayRectangle needs.
            h.Main.Dock = DockStyle.Fill;
            host.Controls.Add(h.Main);
            host.Show();
            Application.DoEvents();
            Control view = h.View("mFrameFilterControl");
            DataGridView gridControl = (DataGridView)Reflect.Get(view, "mGridControlFrames");
            // The grid column is found by its Tag, which holds the colChannelMask column object.
            DataGridViewColumn mask = gridControl.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(view, "colChannelMask"));
            System.Drawing.Rectangle cell = gridControl.GetCellDisplayRectangle(mask.Index, 0, false);
            // The click lands two pixels inside the cell's left edge, away from any button on the
            // right, so that it opens the cell's editor.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + cell.Height / 2, 0);
            Reflect.Call(gridControl, "OnMouseDown", click);
            Reflect.Call(gridControl, "OnMouseUp", click);

            // the press on the editor's button reaches the editor unless a child (the text box) lies there
            Control editor = ((GridView)Reflect.Get(view, "mGridViewFrames")).ActiveEditor;
            // Four pixels from the editor's right edge, at mid-height, is where its drop-down
            // button is pressed.
            System.Drawing.Point button = new System.Drawing.Point(editor.Width - 4, editor.Height / 2);
            Assert.Null(editor.GetChildAtPoint(button));
            Reflect.Call(editor, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, button.X, button.Y, 0));
            ToolStripDropDown list = (ToolStripDropDown)Reflect.Get(editor, "mPopupList");
            list.Items.Cast<ToolStripItem>().Single(i => i.Text == "AB").PerformClick();
            // The list is closed after the pick so that no popup is left open when the host form
            // is disposed.
            list.Close();

            Assert.Equal("AB", Reflect.Get(Only(h.Filters("FrameFilters")), "ChannelMask").ToString());
            // Removing the block from host keeps the form's disposal from also disposing h.Main,
            // which the harness disposes itself.
            host.Controls.Remove(h.Main);
        }
    }

    [Fact]
    public void PropertyGrid_EditsTheSelectedFrame()
    {
        using (Harness h = new Harness())
        {
            Reflect.Call(h.Model, "CreateRawFrameFilter", 4, 0, 8, 1, 1);
            Control view = h.View("mFrameFilterControl");
            GridView grid = (GridView)Reflect.Get(view, "mGridViewFrames");
            grid.FocusedRowHandle = 0;
            grid.SelectRow(0);
            // Called directly so that the properties grid is filled from the focused frame before
            // its data source is read.
            Reflect.Call(view, "UpdatePropertiesViewSelectedItem");
            IList properties = (IList)((DevExpress.XtraGrid.GridControl)Reflect.Get(view, "mGridControlFrameProperties")).DataSource;
            // Property rows are told apart by the name of their type.
            object baseCycle = properties.Cast<object>().Single(p => p.GetType().Name == "FrameFilterPropertyBaseCycle");
            Reflect.Set(baseCycle, "Value", "5");
            object frame = Only(h.Filters("FrameFilters"));
            Assert.Equal(5, Reflect.Get(frame, "BaseCycle"));
            // 70 is above 63, the highest FlexRay cycle number, and the frame must keep its base
            // cycle of 5.
            Reflect.Set(baseCycle, "Value", "70");
            Assert.Equal(5, Reflect.Get(frame, "BaseCycle"));
        }
    }

    [Fact]
    public void EventFilters_OnOffAndIgnored()
    {
        using (Harness h = new Harness())
        {
            IList events = h.Filters("EventFilters");
            // The block starts with four event filters without any being created here.
            Assert.Equal(4, events.Count);
            h.Run("mEventFilterControl", "mCmdSelectAll");
            h.Run("mEventFilterControl", "mCmdActivate");
            // Activating all four selected events puts each event's ConfigEvent into the checker,
            // and DeactivateAll takes all of them out again.
            Assert.All(events.Cast<object>(), e => Assert.Contains(Reflect.Get(e, "ConfigEvent"), h.Hook.Checker.Events));
            h.Run("mEventFilterControl", "mCmdDeactivateAll");
            Assert.All(events.Cast<object>(), e => Assert.DoesNotContain(Reflect.Get(e, "ConfigEvent"), h.Hook.Checker.Events));
            h.Run("mEventFilterControl", "mCmdIgnoreAll");
            // In pass mode an ignored bus event passes.
            Assert.All(events.Cast<object>(), e => Assert.Equal("Ignored", Reflect.Get(Reflect.Get(e, "Enabled"), "Value").ToString()));
            Assert.All(events.Cast<object>(), e => Assert.Contains(Reflect.Get(e, "ConfigEvent"), h.Hook.Checker.Events));
        }
    }

    [Fact]
    public void SavedBlock_LoadsWithFiltersAndSettings()
    {
        using (Harness h = new Harness())
        {
            // The last argument becomes the Channel that is asserted as 2 after loading.
            Reflect.Call(h.Model, "CreateSlotRangeFilter", 3, 9, 0, 1, 3, 2);
            Reflect.Call(h.Model, "CreateECUFilter", "Brake", h.App.NetworkName, h.App.NetworkName);
            ((ToolStripComboBoxEx)Reflect.Get(h.Main, "mToolStripComboBoxFilterType")).ComboBoxExControl.SelectedIndex = 1;
            // Block mode and ignored events are set here so the load can be checked to keep both.
            h.Run("mEventFilterControl", "mCmdIgnoreAll");

            // SaveAndLoad returns a new block built from the saved state. The old block is
            // disposed and the new one swapped in, so h.Filters and h.Configuration read the
            // loaded copy.
            ApplicationProxy loaded = Part009.SaveAndLoad(h.Block, h.App);
            h.Block.Dispose();
            h.Block = loaded;
            object range = Only(h.Filters("FrameFilters"));
            Assert.Equal(9, Reflect.Get(range, "SlotID2"));
            Assert.Equal(2, Reflect.Get(range, "Channel"));
            Assert.Equal("Brake", Reflect.Get(Only(h.Filters("ECUFilters")), "Name"));
            Assert.Equal(OperationMode.BlockFilter, Reflect.Get(h.Configuration, "FilterMode"));
            Assert.Equal("Ignored", Reflect.Get(Reflect.Get(h.Filters("EventFilters")[0], "Enabled"), "Value").ToString());
        }
    }

    [Fact]
    public void OverviewHelpAndChipConfiguration()
    {
        using (Harness h = new Harness())
        {
            ToolStripMenuItem overview = (ToolStripMenuItem)Reflect.Get(h.Main, "mMenuButtonOverview");
            overview.Checked = false;
            overview.PerformClick();
            Assert.Equal(overview.Checked, Reflect.Get(h.Configuration, "OverviewVisible"));

            // HelpRequested must report the request as handled and pass the block's help topic on
            // to the host.
            Assert.True(h.Block.HelpRequested());
            Assert.Equal(27221u, h.App.HelpTopics.Last());

            // Slot 45 lies beyond the 30 static slots of the cluster: a dynamic frame.
            Reflect.Call(h.Model, "CreateRawFrameFilter", 45, 0, 1, 1, 1);
            object frame = Only(h.Filters("FrameFilters"));
            Assert.Equal("Dynamic", Reflect.Get(frame, "Schedule").ToString());
            // A chip configuration change must not reclassify the frame.
            h.App.RaiseChipCfgChanged();
            Assert.Equal("Dynamic", Reflect.Get(frame, "Schedule").ToString());

            Reflect.Call(h.Model, "CreatePDUFilter", 104, h.App.NetworkName, h.App.NetworkName);
            object pdu = Only(h.Filters("PDUFilters"));
            ((HostStart.Lin.HostDatabase)h.App.Database).RaiseDatabaseChanged();
            Assert.Equal("DiagRequest", Reflect.Get(pdu, "Name"));
            Assert.Equal("Gateway", Reflect.Get(pdu, "SendNode"));
        }
    }

    [Fact]
    public void MaskSetOnTwoSelectedFramesWhileGrouped_ChangesBothAndKeepsThemSelected()
    {
        using (Harness h = new Harness())
        using (Form host = new Form { Width = 900, Height = 600 })
        {
            Reflect.Call(h.Model, "CreateRawFrameFilter", 25, 0, 1, 1, 1);
            Reflect.Call(h.Model, "CreateRawFrameFilter", 17, 0, 1, 1, 1);
            h.Main.Dock = DockStyle.Fill;
            host.Controls.Add(h.Main);
            host.Show();
            // The frames are grouped before they are selected, so the edit must work while both
            // sit under group rows.
            h.Run("mFrameFilterControl", "mCommandGroupChannelAndMask");
            Application.DoEvents();
            Control view = h.View("mFrameFilterControl");
            GridView grid = (GridView)Reflect.Get(view, "mGridViewFrames");
            DataGridView gridControl = (DataGridView)Reflect.Get(view, "mGridControlFrames");
            grid.SelectRow(0);
            grid.SelectRow(1);

            DataGridViewColumn mask = gridControl.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(view, "colChannelMask"));
            // The clicked cell lies in the grid's current row, so the editor opens on one of the
            // selected frames.
            System.Drawing.Rectangle cell = gridControl.GetCellDisplayRectangle(mask.Index, gridControl.CurrentCell.RowIndex, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            Reflect.Call(gridControl, "OnMouseDown", click);
            Reflect.Call(gridControl, "OnMouseUp", click);
            // Setting EditValue and closing the editor commits the mask. The block must apply it
            // to both selected frames and keep both rows selected.
            grid.ActiveEditor.EditValue = "AB";
            grid.CloseEditor();

            Assert.All(h.Filters("FrameFilters").Cast<object>(), frame => Assert.Equal("AB", Reflect.Get(frame, "ChannelMask").ToString()));
            Assert.Equal(2, grid.SelectedRowsCount);
            host.Controls.Remove(h.Main);
        }
    }
}
