/*
 * xUnit tests that drive the signal generator window through its buttons, menus, grid editors,
 * drag-and-drop handlers and dialogs. They check that the view's generator rows, the manager's
 * generator dictionary and the component's services agree afterwards. Private fields and event
 * handlers are reached by name through Reflect.Get and Harness.Call, so renaming one breaks the
 * matching test. Dialogs are answered by handlers registered with Harness.WhenShown before the
 * action that opens them. Most tests start from AddSignal, which adds one generator per chosen
 * signal, or AddReplay, which adds one replay generator per signal found in the log file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using JaldaNex;
using JaldaNex.DataExchange;
using JaldaNex.SignalGenerators;
using Vector.SymbolSelection.Controls;
using Xunit;
using ZenraRo.SignalGenerators;
using ZenraRo.SignalGenerators.GUI;
using ZenraRo.SignalGenerators.Model;

public class SignalGeneratorsTests
{
    /// <summary>
    /// Arms an answer for the next symbol selection dialog: it selects the first list entry the
    /// predicate accepts and closes the dialog with OK. FindIndex returns -1 when nothing matches,
    /// and that index leaves the list with no selection.
    /// </summary>
    private static void ChooseInSymbolDialog(Func<SymbolSelectionItem, bool> which)
    {
        Harness.WhenShown<SymbolSelectionDialog>(dialog =>
        {
            ListBox list = dialog.Controls.OfType<ListBox>().First();
            list.SelectedIndex = list.Items.Cast<SymbolSelectionItem>().ToList().FindIndex(i => which(i));
            dialog.DialogResult = DialogResult.OK;
        });
    }

    /// <summary>
    /// The dialog answer is armed before the button click because the click is what opens the
    /// symbol dialog.
    /// </summary>
    private static void AddSignal(Harness h, string signal)
    {
        ChooseInSymbolDialog(i => i.SignalName == signal);
        Reflect.Get<Button>(h.View, "mBtAddSignal").PerformClick();
        Harness.Pump();
    }

    [Fact]
    public void AddSignal_AddsAGeneratorForTheSignalChosenInTheSymbolDialog()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");

            // Exactly one row is expected, carrying the signal's name, its message and the signal
            // symbol type. Its generator id must also be a key in the manager's dictionary.
            var row = Assert.Single(h.Rows);
            Assert.Equal("DoorState", row.SymbolName);
            Assert.Equal("DoorStatus", row.Message);
            Assert.Equal((int)SymbolType.Signal, row.SymbolType);
            Assert.True(h.Manager.Generators.ContainsKey(row.UniqueGeneratorID));
        }
    }

    [Fact]
    public void AddVariable_AddsAGeneratorForTheSystemVariable()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            // System variables are matched by their full name in the dialog, not by signal name.
            ChooseInSymbolDialog(i => i.Name == "Test::Speed");
            Reflect.Get<Button>(h.View, "mBtAddVariable").PerformClick();
            Harness.Pump();

            var row = Assert.Single(h.Rows);
            Assert.Equal((int)SymbolType.SysVar, row.SymbolType);
            Assert.Equal("Test::Speed", row.SymbolName);
        }
    }

    [Fact]
    public void RestrictedVariant_OffersNoAdding()
    {
        using (var h = new Harness(null))
        {
            // With no license variant the add-signal button is disabled, so no generator can be
            // added from the view.
            Assert.False(Reflect.Get<Button>(h.View, "mBtAddSignal").Enabled);
        }
    }

    /// <summary>
    /// Log file that every replay test parses; its DoorState and LightLevel signals are the names
    /// the replay assertions expect.
    /// </summary>
    private static readonly string Log = Path.Combine(Harness.DataDir, "run1.log");

    /// <summary>
    /// Adds the replay generators of Data/run1.log as the parse dialog does when all found signals are chosen.
    /// </summary>
    private static void AddReplay(Harness h)
    {
        // The parse dialog answer picks the first channel, runs the parse, selects every found row
        // and confirms with OK.
        Harness.WhenShown<Form>("LogFileParser", form =>
        {
            Reflect.Get<ComboBox>(form, "mCBChannels").SelectedIndex = 0;
            Reflect.Get<Button>(form, "mBtStartStop").PerformClick();
            Harness.Pump();
            Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "mGridView").SelectAll();
            Reflect.Get<Button>(form, "mBTOk").PerformClick();
        });
        // DoAddSymbolsToReplayFile is called directly with the log file, and it opens the parse
        // dialog answered above.
        Harness.Call(h.View, "DoAddSymbolsToReplayFile", new ZenraRo.SignalGenerators.Model.File(Log));
    }

    [Fact]
    public void AddReplayFile_ParsesTheLogFileAndAddsReplayGeneratorsForTheChosenSignals()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddReplay(h);

            // Names are sorted before comparing, so the order in which rows are added does not
            // matter; every row must also be a Replay generator.
            Assert.Equal(new[] { "DoorState", "LightLevel" }, h.Rows.Select(r => r.SymbolName).OrderBy(n => n));
            Assert.All(h.Rows, r => Assert.Equal((int)GeneratorType.Replay, r.GeneratorType));
        }
    }

    [Fact]
    public void AfterAddSignal_AReplayAndADroppedSignalAreAddedBeside()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            // the log carries DoorState too: the part asks whether to switch its generator off; No keeps it
            Harness.WhenShown<Form>("MessageBoxForm", box => box.DialogResult = DialogResult.No);
            AddReplay(h);
            // After the No answer exactly one DoorState row is active; any other DoorState row
            // must be inactive.
            Assert.Single(h.Rows, r => r.SymbolName == "DoorState" && r.Active);
            var list = DataExchangeFactory.CreateExchangeDataList();
            // A LightCmd signal item is packed into an exchange list and handed to the
            // drag-and-drop helper, whose last drag data then feeds the event args.
            list.AddSymbolicData(new SymbolSelectionItem { ItemType = SymbolItemType.sitSignal, SignalName = "LightCmd", MessageName = "LightControl", DatabaseName = "body.ldf", NodeName = "BodyMaster", NetworkName = "CAN" }, null);
            DragAndDrop.DragDataList(list);
            // The same args object passes through DragOver and then DragDrop, so any Effect that
            // DragOver sets is what DragDrop sees.
            var args = new DragEventArgs(DragAndDrop.LastDragData, 0, 10, 10, DragDropEffects.All, DragDropEffects.None);
            Harness.Call(h.View, "mGridControlSignalGenerators_DragOver", Reflect.Get<Control>(h.View, "mGridControlSignalGenerators"), args);
            Harness.Call(h.View, "mGridControlSignalGenerators_DragDrop", Reflect.Get<Control>(h.View, "mGridControlSignalGenerators"), args);

            // The first row keeps the node of the signal added through the symbol dialog, and the
            // replay LightLevel row and the dropped LightCmd row appear beside it.
            Assert.Equal("Door", h.Rows[0].Node);
            Assert.Contains(h.Rows, r => r.SymbolName == "LightLevel" && r.GeneratorType == (int)GeneratorType.Replay);
            Assert.Contains(h.Rows, r => r.SymbolName == "LightCmd");
        }
    }

    [Fact]
    public void ChangeSymbol_PutsTheGeneratorOnTheNewSignal()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            h.Select(0);
            ChooseInSymbolDialog(i => i.SignalName == "WindowPos");
            var menu = Reflect.Get<ToolStripMenuItem>(h.View, "mChangeSymbolToolStripMenuItem");
            // The change-symbol drop-down handler is invoked with the change-with-signal item as
            // if it were clicked; the armed dialog answer supplies WindowPos.
            Harness.Call(h.View, "mChangeSymbolToolStripMenuItem_DropDownItemClicked", menu,
                new ToolStripItemClickedEventArgs(Reflect.Get<ToolStripItem>(h.View, "mChangeWithSignalToolStripMenuItem")));

            // The change happens in place, leaving one row and one generator, both now on
            // WindowPos.
            Assert.Equal("WindowPos", Assert.Single(h.Rows).SymbolName);
            Assert.Equal("WindowPos", h.Manager.Generators.Values.Single().Symbol.Name);
        }
    }

    [Fact]
    public void TypeCombo_ChangesTheGeneratorsType()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            int id = h.Rows[0].UniqueGeneratorID;
            h.Select(0);
            var view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(h.View, "mGridViewSignalGenerators");
            // The type column is focused and its editor opened before EditValue is set, as a user
            // choice would go. The value is the enum cast to int because the row stores the type
            // as an int.
            view.FocusedColumn = Reflect.Get<DevExpress.XtraGrid.Columns.GridColumn>(h.View, "mColSigGeneratorType");
            view.ShowEditor();
            view.ActiveEditor.EditValue = (int)GeneratorType.Sine;
            Harness.Pump();

            // Both the services' lookup by id and the manager's generator must report Sine.
            Assert.Equal(GeneratorType.Sine, h.Component.SignalGeneratorServices.GetGeneratorType(id));
            Assert.Equal(GeneratorType.Sine, h.Manager.Generators[id].Type);
        }
    }

    [Fact]
    public void OneClickOnTheActiveCell_SwitchesTheGeneratorOff()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            h.Select(0);
            var grid = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(h.View, "mGridViewSignalGenerators").GridControl;
            DataGridViewColumn active = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == Reflect.Get(h.View, "mColSigActive"));
            // The click goes to the centre of the active cell; a cell at (300, 20) sized 40 × 18
            // gives (320, 29). MouseDown followed by MouseUp forms one click.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(active.Index, 0, false);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                Harness.Call(grid, handler, new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));

            Assert.False(h.Rows[0].Active);
            Assert.False(h.Manager.Generators.Values.Single().Active);
        }
    }

    [Fact]
    public void DuplicateThenDelete_AddsAnInactiveCopyAndRemovesIt()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            h.Select(0);
            // Duplicating gives two rows and two generators, and the copy is the only row that is
            // not active.
            h.Menu("mDuplicateToolStripMenuItem");
            Assert.Equal(2, h.Rows.Count);
            Assert.Equal(2, h.Manager.Generators.Count);
            var copy = h.Rows.Single(r => !r.Active);

            var view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(h.View, "mGridViewSignalGenerators");
            // RefreshData runs before the search so the view's rows include the copy; the copy's
            // handle is found by comparing data row references.
            view.RefreshData();
            int handle = Enumerable.Range(0, view.RowCount).Single(i => view.GetDataRow(i) == copy);
            h.Select(handle);
            // Delete is sent through the view's key-down handler while the copy is selected; one
            // row and one generator must remain.
            Harness.Call(h.View, "mGridViewSignalGenerators_KeyDown", view, new KeyEventArgs(Keys.Delete));

            Assert.Single(h.Rows);
            Assert.Single(h.Manager.Generators);
        }
    }

    [Fact]
    public void Deactivate_SwitchesTheGeneratorOffAndTellsOtherComponents()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            var changes = new List<ActivationEventArgs>();
            // The listener is attached before Deactivate so the activation change is captured;
            // exactly one change with Activated false is expected.
            h.Component.SignalGeneratorServices.GeneratorsActivationChanged += (s, e) => changes.Add(e);
            h.Select(0);
            h.Menu("mDeactivateToolStripMenuItem");

            Assert.False(h.Rows[0].Active);
            Assert.False(h.Manager.Generators.Values.Single().Active);
            Assert.False(Assert.Single(changes).Activated);
        }
    }

    [Fact]
    public void StartAndPauseButtons_RunAndPauseTheGeneratorInAMeasurement()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            // Init and Start come first so the generator runs inside a measurement. The edit's
            // buttons are addressed by index: 0 starts and 2 pauses.
            h.Component.InitMeasurement();
            h.Component.StartMeasurement();
            h.Select(0);
            var buttons = Reflect.Get<RepositoryItemButtonEdit>(h.View, "mRepoItemStartStopPauseButtonEdit").Buttons;

            Harness.Call(h.View, "mRepoItemStartStopPauseButtonEdit_ButtonPressed", null, new ButtonPressedEventArgs(buttons[0]));
            Assert.Equal((int)GeneratorState.GeneratorState_Running, h.Rows[0].GeneratorState);

            Harness.Call(h.View, "mRepoItemStartStopPauseButtonEdit_ButtonPressed", null, new ButtonPressedEventArgs(buttons[2]));
            Assert.Equal((int)GeneratorState.GeneratorState_Paused, h.Rows[0].GeneratorState);
        }
    }

    [Fact]
    public void ContextMenu_StopsARunningGenerator()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            h.Component.InitMeasurement();
            h.Component.StartMeasurement();
            h.Select(0);
            var buttons = Reflect.Get<RepositoryItemButtonEdit>(h.View, "mRepoItemStartStopPauseButtonEdit").Buttons;
            Harness.Call(h.View, "mRepoItemStartStopPauseButtonEdit_ButtonPressed", null, new ButtonPressedEventArgs(buttons[0]));

            // The menu's Opening handler is called by hand because it decides which items are
            // enabled; the stop item is only checked after it has run.
            Harness.Call(h.View, "mSigContextMenuStrip_Opening", Reflect.Get<ContextMenuStrip>(h.View, "mSigContextMenuStrip"), new System.ComponentModel.CancelEventArgs());
            Assert.True(Reflect.Get<ToolStripItem>(h.View, "mStartStopToolStripMenuItem").Enabled);
            h.Menu("mStartStopToolStripMenuItem");
            Assert.Equal((int)GeneratorState.GeneratorState_Stopped, h.Rows[0].GeneratorState);
        }
    }

    [Fact]
    public void OneClickOnTheRunningRowsPause_PausesItWhereAnIdleRowWasDrawnLast()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            // Two generators are added and only the first is started, so the click targets the
            // running row while the other row stays idle.
            AddSignal(h, "WindowPos");
            h.Component.InitMeasurement();
            h.Component.StartMeasurement();
            h.Select(0);
            var buttons = Reflect.Get<RepositoryItemButtonEdit>(h.View, "mRepoItemStartStopPauseButtonEdit").Buttons;
            Harness.Call(h.View, "mRepoItemStartStopPauseButtonEdit_ButtonPressed", null, new ButtonPressedEventArgs(buttons[0]));
            var view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(h.View, "mGridViewSignalGenerators");
            // Refresh lays out the grid so GetViewInfo has cell bounds to return.
            view.GridControl.Refresh();
            var cell = view.GetViewInfo().GetGridCellInfo(0, Reflect.Get<DevExpress.XtraGrid.Columns.GridColumn>(h.View, "mColSigControl"));
            // The pause button's bounds are added to the cell's origin to reach grid coordinates.
            // A cell at (200, 30) and a button at (40, 2) sized 16 × 16 give a click at (248, 40).
            var pause = ((DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo)cell.ViewInfo).RightButtons[2].Bounds;
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                Harness.Call(view.GridControl, handler, new MouseEventArgs(MouseButtons.Left, 1, cell.Bounds.X + pause.X + pause.Width / 2, cell.Bounds.Y + pause.Y + pause.Height / 2, 0));

            Assert.Equal((int)GeneratorState.GeneratorState_Paused, ((SignalGeneratorData.GeneratorRow)view.GetDataRow(0)).GeneratorState);
        }
    }

    [Fact]
    public void SettingsOfAStandardGenerator_OpenTheHostsDialog()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            h.Select(0);
            var view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(h.View, "mGridViewSignalGenerators");
            view.FocusedColumn = Reflect.Get<DevExpress.XtraGrid.Columns.GridColumn>(h.View, "mColSigSettings");
            view.ShowEditor();
            var editor = (DevExpress.XtraEditors.ButtonEdit)view.ActiveEditor;
            // Pressing the settings editor's first button must send the DoorState generator to the
            // manager's configure call, recorded as LastConfigured.
            editor.PerformClick(editor.Properties.Buttons[0]);

            Assert.Equal("DoorState", h.Manager.LastConfigured.Symbol.Name);
        }
    }

    [Fact]
    public void UserDefinedCurve_ImportedPointsGoToTheHost()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            int id = h.Rows[0].UniqueGeneratorID;
            h.Component.SignalGeneratorServices.SetGeneratorType(id, GeneratorType.UserDefined);
            string points = Path.Combine(Path.GetTempPath(), "sg033_points.txt");
            // Three points, (0, 1), (100, 5) and (200, 2), are written as one space-separated pair
            // per line.
            System.IO.File.WriteAllText(points, "0 1\n100 5\n200 2\n");
            Harness.WhenShown<UserDefinedConfig>(dialog =>
            {
                var manager = h.Manager;
                IList<EditPoint> values;
                string path = points;
                // Inside the dialog the manager's import reads the file into edit points, which
                // the dialog takes before OK stores them. ConfigureSignalGenerator below is what
                // opens this dialog.
                manager.ShowImportDlgAndGetValues(out values, ref path);
                bool adjusted;
                dialog.SetPoints(values, out adjusted);
                Reflect.Get<Button>(dialog, "mBtnOK").PerformClick();
            });
            h.Component.SignalGeneratorServices.ConfigureSignalGenerator(id);

            IList<EditPoint> stored;
            h.Manager.GetEditPointsForUDGen(id, out stored);
            // Only the X values are compared: 0, 100 and 200 in file order.
            Assert.Equal(new[] { 0.0, 100.0, 200.0 }, stored.Select(p => p.X));
        }
    }

    [Fact]
    public void DragOut_HandsTheGeneratorsSignalToTheDataExchange()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            var rows = new List<SignalGeneratorData.GeneratorRow> { h.Rows[0] };
            // DragData is looked up by type and method name through reflection and invoked as a
            // static method with the one-row list.
            typeof(SignalGeneratorData).Assembly.GetType("ZenraRo.SignalGenerators.Model.DataExchangeServer")
                .GetMethod("DragData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { rows });

            // The drag data is read under the exchange list's format name and must hold exactly
            // one signal item, for DoorState.
            var list = (ExchangeDataList)DragAndDrop.LastDragData.GetData("JaldaNex.DataExchange.List");
            var item = Assert.Single(list.Items);
            Assert.Equal("DoorState", item.SignalName);
            Assert.Equal(SymbolItemType.sitSignal, item.ItemType);
        }
    }

    [Fact]
    public void DropIn_AddsAGeneratorForTheDroppedSignal()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            var list = DataExchangeFactory.CreateExchangeDataList();
            // The dropped signal has an empty node name; the drop alone, with no symbol dialog,
            // must create the single row.
            list.AddSymbolicData(new SymbolSelectionItem { ItemType = SymbolItemType.sitSignal, SignalName = "LightCmd", MessageName = "LightControl", DatabaseName = "body.ldf", NodeName = "", NetworkName = "CAN" }, null);
            DragAndDrop.DragDataList(list);
            var grid = Reflect.Get<Control>(h.View, "mGridControlSignalGenerators");
            var args = new DragEventArgs(DragAndDrop.LastDragData, 0, 10, 10, DragDropEffects.All, DragDropEffects.None);

            Harness.Call(h.View, "mGridControlSignalGenerators_DragOver", grid, args);
            Harness.Call(h.View, "mGridControlSignalGenerators_DragDrop", grid, args);

            Assert.Equal("LightCmd", Assert.Single(h.Rows).SymbolName);
        }
    }

    [Fact]
    public void ServicesAddGenerator_RaisesGeneratorsAdded()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            ISignalGeneratorServices services = h.Component.SignalGeneratorServices;
            var added = new List<AddedEventArgs>();
            // The handler is attached before AddGenerator, and one event carrying one new
            // generator for the variable is expected.
            services.GeneratorsAdded += (s, e) => added.Add(e);

            SymbolID symbol = services.CreateSysVarSymbol("Test::Speed");
            services.AddGenerator(symbol);

            Assert.Equal("Test::Speed", Assert.Single(Assert.Single(added).NewGenerators).Symbol.Name);
        }
    }

    [Fact]
    public void F1_ShowsTheHelpPageOfTheWindow()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            h.Component.HelpRequested();
            // The help request must reach the host, which records the id it was asked to show;
            // that id is compared with the window's expected help id.
            Assert.Equal(13963u, h.App.LastHelpId);
        }
    }

    [Fact]
    public void MeasurementStop_WritesTheLogFileGeneratorsNotFound()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            // DoorState is switched to the LogFile type and run through init, start and stop;
            // afterwards the host's write window must hold a line naming DoorState.
            h.Component.SignalGeneratorServices.SetGeneratorType(h.Rows[0].UniqueGeneratorID, GeneratorType.LogFile);
            h.Component.InitMeasurement();
            h.Component.StartMeasurement();
            h.Component.StopMeasurement();

            Assert.Contains(((HostStart.Lin.HostWriteWindow)h.App.WriteWindow).Lines, l => l.Contains("DoorState"));
        }
    }

    [Fact]
    public void VerifyReplayFile_RemovesTheGeneratorsRemovedInTheVerifyDialog()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddReplay(h);
            Harness.WhenShown<Form>("LogFileParser", form =>
            {
                Reflect.Get<Button>(form, "mBtStartStop").PerformClick();
                Harness.Pump();
                var grid = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "mGridView");
                int handle = Enumerable.Range(0, grid.RowCount).Single(i => ((SignalGeneratorData.ParseVerifyRow)grid.GetDataRow(i)).SymbolName == "LightLevel");
                // The selection is cleared first so that only the LightLevel row is focused,
                // selected and then removed through the context menu handler.
                grid.ClearSelection();
                grid.FocusedRowHandle = handle;
                grid.SelectRow(handle);
                Harness.Call(form, "mVerifierContextMenuStrip_ItemClicked", Reflect.Get<ContextMenuStrip>(form, "mVerifierContextMenuStrip"),
                    new ToolStripItemClickedEventArgs(Reflect.Get<ToolStripItem>(form, "mRemoveToolStripMenuItem")));
                Reflect.Get<Button>(form, "mBTOk").PerformClick();
            });
            // DoVerifyLogfileContent reparses the same log and opens the dialog answered above;
            // only DoorState's replay generator may remain.
            Harness.Call(h.View, "DoVerifyLogfileContent", new ZenraRo.SignalGenerators.Model.File(Log));

            Assert.Equal("DoorState", Assert.Single(h.Rows).SymbolName);
        }
    }

    [Fact]
    public void ReplayMenu_OnTheFilesGroupRowOffersItsCommandsAndVerifiesThatFile()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddReplay(h);
            var grid = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(h.View, "mGridViewReplay");
            // In DevExpress grid views handle -1 is the first group row, here the log file's
            // group, so the menu opens on the file rather than on a generator.
            grid.FocusedRowHandle = -1;
            var menu = Reflect.Get<ContextMenuStrip>(h.View, "mRepContextMenuStrip");
            Harness.Call(h.View, "mRepContextMenuStrip_Opening", menu, new System.ComponentModel.CancelEventArgs());
            Assert.All(new[] { "mRepReplaceFileToolStripMenuItem", "mRepVerifyToolStripMenuItem", "mRepAddSymbolsToolStripMenuItem" },
                item => Assert.True(Reflect.Get<ToolStripItem>(h.View, item).Enabled));

            Harness.WhenShown<Form>("LogFileParser", form =>
            {
                Reflect.Get<Button>(form, "mBtStartStop").PerformClick();
                Harness.Pump();
                var parsed = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "mGridView");
                parsed.ClearSelection();
                parsed.FocusedRowHandle = Enumerable.Range(0, parsed.RowCount).Single(i => ((SignalGeneratorData.ParseVerifyRow)parsed.GetDataRow(i)).SymbolName == "LightLevel");
                Harness.Call(form, "mVerifierContextMenuStrip_ItemClicked", Reflect.Get<ContextMenuStrip>(form, "mVerifierContextMenuStrip"),
                    new ToolStripItemClickedEventArgs(Reflect.Get<ToolStripItem>(form, "mRemoveToolStripMenuItem")));
                Reflect.Get<Button>(form, "mBTOk").PerformClick();
            });
            // Verify from the replay menu opens the same parse dialog, answered above; removing
            // LightLevel there leaves only DoorState.
            Harness.Call(h.View, "mRepContextMenuStrip_ItemClicked", menu, new ToolStripItemClickedEventArgs(Reflect.Get<ToolStripItem>(h.View, "mRepVerifyToolStripMenuItem")));
            Assert.Equal("DoorState", Assert.Single(h.Rows).SymbolName);
        }
    }

    [Fact]
    public void ReplayMenu_OffersNoReplaceWhenALaterGeneratorOfTheFileIsInvalid()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddReplay(h);
            var grid = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(h.View, "mGridViewReplay");
            ((SignalGeneratorData.GeneratorRow)grid.GetDataRow(grid.GetChildRowHandle(-1, 1))).GeneratorState = (int)GeneratorState.GeneratorState_Invalid;
            Harness.Pump();
            grid.FocusedRowHandle = -1;

            Harness.Call(h.View, "mRepContextMenuStrip_Opening", Reflect.Get<ContextMenuStrip>(h.View, "mRepContextMenuStrip"), new System.ComponentModel.CancelEventArgs());
            // Replace is disabled even though the focused row is the group row, not the invalid
            // generator.
            Assert.False(Reflect.Get<ToolStripItem>(h.View, "mRepReplaceFileToolStripMenuItem").Enabled);
        }
    }

    [Fact]
    public void ReplayConfiguration_SwitchesTheReplayGeneratorOff()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddReplay(h);
            int id = h.Rows.Single(r => r.SymbolName == "DoorState").UniqueGeneratorID;
            Harness.WhenShown<Form>("LogFileConfig", form =>
            {
                var active = Reflect.Get<CheckBox>(form, "mCbActive");
                active.Checked = false;
                // Setting Checked in code does not raise the check box's Click event, so the click
                // handler is called explicitly after unchecking.
                Harness.Call(form, "mCbActive_Click", active, EventArgs.Empty);
                Reflect.Get<Button>(form, "mBtOK").PerformClick();
            });
            h.Component.SignalGeneratorServices.ConfigureSignalGenerator(id);

            // After OK both the table row and the manager's generator must be inactive.
            Assert.False(h.Table.FindByUniqueGeneratorID(id).Active);
            Assert.False(h.Manager.Generators[id].Active);
        }
    }

    [Fact]
    public void CommonSettings_SetTheCycleTimeOfAllSelectedGenerators()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            AddSignal(h, "WindowPos");
            h.Select(0, 1);
            Harness.WhenShown<Form>("CommonConfiguration", form =>
            {
                // Both rows are selected before the menu command; 250 ms must arrive as 250 ×
                // 1,000,000 = 250,000,000 in every generator.
                Reflect.Get<TextBox>(form, "mTbCycleTime").Text = "250";
                Reflect.Get<Button>(form, "mBtOK").PerformClick();
            });
            h.Menu("mCommonSettingsToolStripMenuItem");

            // the dialog takes milliseconds, the generators keep nanoseconds
            Assert.All(h.Manager.Generators.Values, g => Assert.Equal(250000000, g.CycleTime));
        }
    }

    [Fact]
    public void SigFile_ExportedCurveImportsBack()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            int id = h.Rows[0].UniqueGeneratorID;
            h.Component.SignalGeneratorServices.SetGeneratorType(id, GeneratorType.UserDefined);
            string sig = Path.Combine(Path.GetTempPath(), "sg033_curve.sig");
            List<EditPoint> imported = null;
            Harness.WhenShown<UserDefinedConfig>(dialog =>
            {
                bool adjusted;
                // Two points are exported, the dialog is cleared, and the file is imported back. 0
                // is the import's success result, and the restored points are captured before
                // Cancel so nothing is stored.
                dialog.SetPoints(new List<EditPoint> { new EditPoint { X = 0, Y = 1 }, new EditPoint { X = 10, Y = 4 } }, out adjusted);
                Harness.Call(dialog, "ExportToSigFile", sig);
                dialog.SetPoints(new List<EditPoint>(), out adjusted);
                Assert.Equal(0, (int)Harness.Call(dialog, "ImportFromSigFile", sig));
                imported = dialog.GetPoints();
                Reflect.Get<Button>(dialog, "mBtnCancel").PerformClick();
            });
            h.Component.SignalGeneratorServices.ConfigureSignalGenerator(id);

            Assert.Equal(new[] { 1.0, 4.0 }, imported.Select(p => p.Y));
        }
    }

    [Fact]
    public void SigFile_AValueWithADecimalCommaIsRefused()
    {
        using (var h = new Harness(LicenseVariants.CANoe_PRO))
        {
            AddSignal(h, "DoorState");
            int id = h.Rows[0].UniqueGeneratorID;
            h.Component.SignalGeneratorServices.SetGeneratorType(id, GeneratorType.UserDefined);
            string sig = Path.Combine(Path.GetTempPath(), "sg033_comma.sig");
            // Four header lines are followed by two time;value rows, the last one written as 4,5
            // with a decimal comma.
            System.IO.File.WriteAllLines(sig, new[] { "Interpolation;Constant", "Sample rate [ms];0", "Delay [ms];0", "Time [ms];DoorState", "0;1", "10;4,5" });
            int result = 0;
            Harness.WhenShown<UserDefinedConfig>(dialog =>
            {
                result = (int)Harness.Call(dialog, "ImportFromSigFile", sig);
                Reflect.Get<Button>(dialog, "mBtnCancel").PerformClick();
            });
            h.Component.SignalGeneratorServices.ConfigureSignalGenerator(id);

            // The import must return 5, not the 0 that a well-formed file returns.
            Assert.Equal(5, result);
        }
    }
}
