/*
 * Drives the J1587 filter block end to end through its real Windows Forms controls. Each test
 * builds a Harness, which creates the application, wraps it in a proxy block and shows the block's
 * main control in a host form. Tests reach private fields and command objects through Reflect.
 * They arm a one-shot idle handler to answer a modal dialog before triggering the command that
 * opens it. Results are then checked in the filter model, the last hook on the application, or the
 * grid controls. The order matters: the command waits in the dialog's modal loop, and only the
 * armed idle handler can close it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using DevExpress.XtraGrid.Columns;
using HostStart.J1587Filter013;
using HostStart.Parts;
using JaldaNex;
using JaldaNex.DataExchange;
using JaldaNex.J1587.FilterBlock;
using JaldaNex.J1587.FilterBlock.Controls;
using Vector.SymbolSelection.Controls;
using Xunit;

public class FilterBlockTests
{
    /// <summary>
    /// Resolved next to the test assembly, so the bundled sample database is found whatever the
    /// working directory. A Harness built with no arguments loads it.
    /// </summary>
    private static readonly string SampleDatabase = Path.Combine(Path.GetDirectoryName(typeof(FilterBlockTests).Assembly.Location), "Data", "J1708.dbc");

    /// <summary>
    /// Owns one block for a single test. The constructor builds and shows it, the properties read
    /// internals by reflection on every access, and Dispose tears down the form before the block.
    /// </summary>
    private sealed class Harness : IDisposable
    {
        public readonly J1587Application App;
        public readonly ApplicationProxy Block;
        public readonly MainControl Main;
        private readonly Form mHost = new Form();

        public Harness(params string[] databases)
        {
            if (databases.Length == 0)
                databases = new[] { SampleDatabase };
            App = new J1587Application(2, databases);
            Block = new ApplicationProxy(App);
            // The proxy's Control is cast to MainControl, so a different control type fails the
            // test during setup.
            Main = (MainControl)Block.Control;
            Main.Dock = DockStyle.Fill;
            mHost.Controls.Add(Main);
            // Showing the form and pumping messages once lets the controls create their handles
            // and run their load logic before any test step touches them.
            mHost.Show();
            Application.DoEvents();
        }

        public FilterBlockComponent Component
        {
            // Read through reflection on every access, so a component replaced inside the block is
            // still picked up.
            get { return (FilterBlockComponent)Reflect.Get(Block, "mComponent"); }
        }

        public FilterModel Model
        {
            get { return Component.Model; }
        }

        public J1587FilterBlockHook Hook
        {
            // Hooks accumulate on the application, and the last one is taken as the current
            // block's hook. This matters after a save and load registers another.
            get { return App.Hooks.Last(); }
        }

        public ParameterFilterControl Parameters
        {
            get { return (ParameterFilterControl)Reflect.Get(Main, "mPGFilterControl"); }
        }

        public NodeFilterControl Nodes
        {
            get { return (NodeFilterControl)Reflect.Get(Main, "mNodeFilterControl"); }
        }

        public void Dispose()
        {
            // Disposing the form also disposes the main control it contains; the block is disposed
            // afterwards.
            mHost.Dispose();
            Block.Dispose();
        }
    }

    /// <summary>
    /// Looks up a private command field by name and runs it as the toolbar would, with no sender
    /// and empty event args.
    /// </summary>
    private static void Execute(object view, string command)
    {
        ((ICommand)Reflect.Get(view, command)).Execute(null, EventArgs.Empty);
    }

    /// <summary>Answers the next modal dialog that matches the way a user would.</summary>
    private static void OnDialog<T>(Action<T> answer, string typeName = null) where T : Form
    {
        // Declared before it is assigned so the lambda can refer to itself and unsubscribe.
        EventHandler idle = null;
        idle = delegate
        {
            // Requiring Visible and Modal skips forms that exist but have not yet entered their
            // modal loop. typeName narrows the match by runtime type name when T alone is too
            // broad, as with the message box.
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal && (typeName == null || f.GetType().Name == typeName));
            if (form != null)
            {
                // Unsubscribing before answering means each call answers exactly one dialog, even
                // if answering raises further idle events.
                Application.Idle -= idle;
                try
                {
                    answer(form);
                }
                finally
                {
                    // If the answer left the dialog open with no result, cancelling it ends the
                    // modal loop. The command then returns instead of hanging the test.
                    if (form.Visible && form.DialogResult == DialogResult.None)
                        form.DialogResult = DialogResult.Cancel;
                }
            }
        };
        // Idle fires once the modal dialog's message loop has no pending messages, which is when
        // the form is up. Callers must arm this before executing the command that shows the
        // dialog.
        Application.Idle += idle;
    }

    private static void PickSymbol(string name)
    {
        OnDialog<SymbolSelectionDialog>(dialog =>
        {
            ListBox list = (ListBox)Reflect.Get(dialog, "mList");
            // First throws if no item has that name, and the finally block in OnDialog then
            // cancels the dialog.
            list.SelectedItem = list.Items.Cast<SymbolSelectionItem>().First(i => i.Name == name);
            dialog.DialogResult = DialogResult.OK;
        });
    }

    private static void AnswerMessageBox(DialogResult result)
    {
        // Message boxes are matched by the runtime type name MessageBoxForm rather than by a
        // concrete type.
        OnDialog<Form>(box => box.DialogResult = result, "MessageBoxForm");
    }

    [Fact]
    public void Toolbar_SwitchesTheBlockOffAndToBlockMode()
    {
        using (Harness h = new Harness())
        {
            ((ToolStripButton)Reflect.Get(h.Main, "mToolStripButtonToggle")).PerformClick();
            Assert.False(h.Hook.BlockEnabled);
            Assert.False(h.Hook.Activated);

            // A new block starts unconfigured. Choosing index 1 in the filter type box configures
            // it, and the overview then reports items as blocked.
            Assert.True(h.Hook.BlockUnconfigured);
            ((ToolStripComboBoxEx)Reflect.Get(h.Main, "mToolStripComboBoxFilterType")).ComboBoxExControl.SelectedIndex = 1;
            Assert.False(h.Hook.BlockUnconfigured);
            Assert.Equal(TextResources.TEXT_OVERVIEW_ITEMS_BLOCKED, ((Control)Reflect.Get(Reflect.Get(h.Main, "mOverviewControl"), "FilterConfig")).Text);
        }
    }

    [Fact]
    public void FromDatabase_AddsParameterAndNodeFilters()
    {
        using (Harness h = new Harness())
        {
            // Each answer is armed just before the command that opens the symbol dialog, because
            // OnDialog answers only the next matching dialog.
            PickSymbol("EngineSpeed");
            Execute(h.Parameters, "mCmdAddFromDatabase");
            PickSymbol("Transmission");
            Execute(h.Nodes, "mCmdAddFromDatabase");

            IConfiguredParameterFilter parameter = h.Model.ParameterFilters.Single();
            // EngineSpeed from the sample database becomes parameter 190 on channel 1, and
            // Transmission becomes station address 130.
            Assert.Equal("190", parameter.ParameterText);
            Assert.Equal(1, parameter.Channel);
            Assert.Equal(130, ((J1708ConfiguredNode)h.Model.NodeFilters.Single().ConfigEvent).Addr);
            // The filter's event must also reach the hook's checker, showing that model changes
            // are pushed to the runtime side.
            Assert.Contains(parameter.ConfigEvent, h.Hook.Checker.Events);
        }
    }

    [Fact]
    public void FromDatabase_NodeWithoutStationAddressIsRefused()
    {
        using (Harness h = new Harness())
        {
            PickSymbol("Brakes");
            // Both answers are armed before the command. The message box answer keeps waiting
            // until the symbol dialog has closed and the refusal box appears.
            AnswerMessageBox(DialogResult.OK);
            Execute(h.Nodes, "mCmdAddFromDatabase");

            Assert.Empty(h.Model.NodeFilters);
        }
    }

    [Fact]
    public void Dialogs_AddRawParameterRangeAndNodeFilters()
    {
        using (Harness h = new Harness())
        {
            // The raw texts are parsed: PPID0x1F becomes PPID31, the pair 10 and 20 becomes 10-20,
            // and 80h becomes address 128.
            OnDialog<AddRawParameterFilterWindow>(form =>
            {
                ((TextBox)Reflect.Get(form, "mTextBoxID")).Text = "PPID0x1F";
                ((Button)Reflect.Get(form, "mButtonOK")).PerformClick();
            });
            Execute(h.Parameters, "mCmdAddRawPGFilter");
            OnDialog<AddParameterRangeFilterWindow>(form =>
            {
                ((TextBox)Reflect.Get(form, "mTextBoxPID1")).Text = "10";
                ((TextBox)Reflect.Get(form, "mTextBoxPID2")).Text = "20";
                ((Button)Reflect.Get(form, "mButtonOK")).PerformClick();
            });
            Execute(h.Parameters, "mCmdAddPGRangeFilter");
            OnDialog<AddRawNodeFilterWindow>(form =>
            {
                ((TextBox)Reflect.Get(form, "mTextBoxID")).Text = "80h";
                ((Button)Reflect.Get(form, "mButtonOK")).PerformClick();
            });
            Execute(h.Nodes, "mCmdAddRawNodeFilter");

            Assert.Equal(new[] { "PPID31", "10-20" }, h.Model.ParameterFilters.Select(f => f.ParameterText));
            Assert.Equal(128, ((J1708ConfiguredNode)h.Model.NodeFilters.Single().ConfigEvent).Addr);
            Assert.Equal(1, h.Model.NodeFilters.Single().Channel);
        }
    }

    [Fact]
    public void Drop_OfDatabaseSymbolsAddsFilters()
    {
        using (Harness h = new Harness())
        {
            ExchangeDataList list = new ExchangeDataList();
            // The parameter drop carries a message symbol with ItemType None, while the node drop
            // further down uses ItemType Node.
            list.AddSymbolicData(new SymbolSelectionItem { BusType = BusType.J1587, ItemType = SymbolItemType.None, DatabaseName = "J1708", MessageName = "RoadSpeed", FullName = "J1708::RoadSpeed" }, null);
            DragAndDrop.DragDataList(list);
            DragEventArgs drag = new DragEventArgs(DragAndDrop.LastDragData, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            // DragOver runs before DragDrop, as in a real drag. The args start with effect None,
            // so reading Copy afterwards shows the drop was accepted.
            Reflect.Call(h.Parameters, "mGridControlPGs_DragOver", null, drag);
            Reflect.Call(h.Parameters, "mGridControlPGs_DragDrop", null, drag);

            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            // RoadSpeed resolves to parameter 84 through the database.
            Assert.Equal("84", h.Model.ParameterFilters.Single().ParameterText);

            list = new ExchangeDataList();
            list.AddSymbolicData(new SymbolSelectionItem { BusType = BusType.J1587, ItemType = SymbolItemType.Node, DatabaseName = "J1708", NodeName = "Engine", FullName = "J1708::Engine" }, null);
            DragAndDrop.DragDataList(list);
            drag = new DragEventArgs(DragAndDrop.LastDragData, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            Reflect.Call(h.Nodes, "mGridControlNodes_DragOver", null, drag);
            Reflect.Call(h.Nodes, "mGridControlNodes_DragDrop", null, drag);
            Assert.Equal(128, ((J1708ConfiguredNode)h.Model.NodeFilters.Single().ConfigEvent).Addr);
        }
    }

    [Fact]
    public void Commands_DisableCopyGroupAndRemove()
    {
        using (Harness h = new Harness())
        {
            // Two raw filters on channels 1 and 2 with no parameter type, created directly on the
            // model without dialogs.
            h.Model.CreateRawParameterFilter(84, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.None, 1);
            h.Model.CreateRawParameterFilter(190, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.None, 2);

            Execute(h.Parameters, "mCmdDisableAll");
            Assert.All(h.Model.ParameterFilters, f => Assert.False(f.Enabled));
            // Disabled filters leave no events in the hook's checker.
            Assert.Empty(h.Hook.Checker.Events);

            // Cloning appends the copies after the originals in the same order, giving 84, 190,
            // 84, 190.
            h.Model.CreateClonedFilters(h.Model.ParameterFilters.Cast<IConfiguredFilter>().ToList());
            Assert.Equal(new[] { "84", "190", "84", "190" }, h.Model.ParameterFilters.Select(f => f.ParameterText));

            Execute(h.Parameters, "mCmdGroupChannel");
            // Grouping by channel makes the channel column the first grouping level, index 0.
            Assert.Equal(0, ((GridColumn)Reflect.Get(h.Parameters, "colChannel")).GroupIndex);

            // Deleting all asks for confirmation, so Yes is armed first; otherwise the command
            // would wait on the box.
            AnswerMessageBox(DialogResult.Yes);
            Execute(h.Parameters, "mCmdDeleteAll");
            Assert.Empty(h.Model.ParameterFilters);
        }
    }

    [Fact]
    public void EnableAll_LeavesFiltersSetAsideWithoutTheirDatabaseInactive()
    {
        using (Harness h = new Harness())
        {
            h.Model.CreateRawParameterFilter(12, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.PID, 1);
            h.Model.CreateParameterRangeFilter(12, 14, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.PID, 1);
            ((HostStart.Lin.HostDatabase)h.App.Database).RaiseDatabaseChanged();
            Execute(h.Parameters, "mCmdDisableAll");
            Execute(h.Parameters, "mCmdEnableAll");
            Assert.Empty(h.Hook.Checker.Events);
        }
    }

    [Fact]
    public void NodeName_IsShownAsItIs()
    {
        using (Harness h = new Harness())
        {
            PickSymbol("Transmission");
            Execute(h.Nodes, "mCmdAddFromDatabase");
            DataGridView grid = (DataGridView)Reflect.Get(h.Nodes, "mGridControlNodes");
            // Each displayed column's Tag holds the control's private column object, so the name
            // column is found by reference rather than by position.
            DataGridViewColumn name = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(h.Nodes, "colName"));
            Assert.Equal("Transmission", grid.Rows[0].Cells[name.Index].FormattedValue);
        }
    }

    [Fact]
    public void ParameterName_IsShownAsItIs()
    {
        using (Harness h = new Harness())
        {
            PickSymbol("EngineSpeed");
            Execute(h.Parameters, "mCmdAddFromDatabase");
            DataGridView grid = (DataGridView)Reflect.Get(h.Parameters, "mGridControlPGs");
            DataGridViewColumn name = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(h.Parameters, "colName"));
            Assert.Equal("EngineSpeed", grid.Rows[0].Cells[name.Index].FormattedValue);
        }
    }

    [Fact]
    public void EnabledProperty_IsEditedWithTheYesNoBox()
    {
        using (Harness h = new Harness())
        {
            h.Model.CreateRawParameterFilter(84, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.None, 1);
            DevExpress.XtraGrid.Views.Grid.GridView properties = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(h.Parameters, "mGridViewPGProperties");
            BindingSource rows = (BindingSource)Reflect.Get(h.Parameters, "mBindingSourcePGProperties");
            properties.FocusedColumn = (GridColumn)Reflect.Get(h.Parameters, "colValue");
            // The row is the index of the enabled property in the binding source, converted to a
            // grid row handle. FindIndex gives -1 if that property is missing.
            properties.FocusedRowHandle = properties.GetRowHandle(rows.Cast<IFilterProperty>().ToList().FindIndex(p => p.Type == FilterColType.ParameterEnabled));
            properties.ShowEditor();
            // The active editor must use the very same yes/no repository instance held by the
            // control.
            Assert.Same(Reflect.Get(h.Parameters, "mInPlaceEditEnabledCBox"), properties.ActiveEditor.Properties);
        }
    }

    [Fact]
    public void PropertiesGroupRow_TakesTheFocus()
    {
        using (Harness h = new Harness())
        {
            foreach (Control view in new Control[] { h.Parameters, h.Nodes })
            {
                DevExpress.XtraGrid.Views.Grid.GridView properties = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(view, view == h.Nodes ? "mGridViewNodeProperties" : "mGridViewPGProperties");
                // In this grid negative row handles denote group rows. Setting -1 and reading it
                // back shows that focus may rest on the group row, in both properties views.
                properties.FocusedRowHandle = -1;
                Assert.Equal(-1, properties.FocusedRowHandle);
            }
        }
    }

    [Fact]
    public void Properties_EditChannelAndColumnsHide()
    {
        using (Harness h = new Harness())
        {
            h.Model.CreateRawParameterFilter(84, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.None, 1);
            IConfiguredParameterFilter filter = h.Model.ParameterFilters.Single();
            // Setting the channel property to the display text J1708 2 moves the filter's
            // configured event to channel 2.
            filter.GetProperties().Single(p => p.Type == FilterColType.ParameterChannel).Value = "J1708 2";
            Assert.Equal(2, ((J1587ConfiguredParameter)filter.ConfigEvent).Channel);

            OnDialog<ColumnConfigurationWindow>(form =>
            {
                // Unchecking every entry and confirming hides all columns, including the parameter
                // column checked below.
                foreach (ListViewItem item in ((ListView)Reflect.Get(form, "mListView")).Items)
                    item.Checked = false;
                ((DevComponents.DotNetBar.ButtonX)Reflect.Get(form, "mButtonOK")).PerformClick();
            });
            Execute(h.Parameters, "mCmdColumnConfig");
            Assert.False(((GridColumn)Reflect.Get(h.Parameters, "colParameter")).Visible);
        }
    }

    [Fact]
    public void OverviewHelpAndOptions()
    {
        using (Harness h = new Harness())
        {
            ((ToolStripMenuItem)Reflect.Get(h.Main, "mMenuButtonOverview")).PerformClick();
            // The overview menu item collapses the second panel of the main splitter.
            Assert.True(((SplitContainer)Reflect.Get(h.Main, "mSplitContainerMain")).Panel2Collapsed);

            Assert.True(h.Block.HelpRequested());
            // The help request records exactly one topic on the application, 263.
            Assert.Equal(263u, h.App.HelpTopics.Single());

            h.Model.CreateRawParameterFilter(190, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.None, 1);
            ((HostStart.Afdx006.AfdxOptions)h.App.Options).HexadecimalNumberDisplay = true;
            Assert.Equal("BEh", h.Model.ParameterFilters.Single().ParameterText);
        }
    }

    [Fact]
    public void DatabaseChange_SetsTypedParametersAsideWithoutTheirDatabase()
    {
        using (Harness h = new Harness())
        {
            h.Model.CreateRawParameterFilter(12, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.PID, 1);
            h.Model.CreateRawParameterFilter(84, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.None, 1);
            ((HostStart.Lin.HostDatabase)h.App.Database).RaiseDatabaseChanged();

            // Only the PID-typed filter is set aside; the untyped filter on 84 stays active.
            Assert.Equal(new[] { true, false }, h.Model.ParameterFilters.Select(f => f.RuntimeIgnored));
        }
    }

    [Fact]
    public void SaveAndLoad_KeepsFiltersAndMode()
    {
        using (Harness h = new Harness())
        {
            h.Model.CreateRawParameterFilter(84, JaldaNex.J1587.FilterBlock.Parameters.ParameterType.None, 1);
            h.Model.CreateRawNodeFilter(128, 2);
            ((IFilterBlock)h.Block).Configuration.FilterMode = OperationMode.BlockFilter;

            // The helper round-trips the block through save and load against the same application
            // and returns a new proxy.
            ApplicationProxy loaded = Part013.SaveAndLoad(h.Block, h.App);
            FilterModel model = ((FilterBlockComponent)Reflect.Get(loaded, "mComponent")).Model;
            Assert.Equal("84", model.ParameterFilters.Single().ParameterText);
            Assert.Equal(128, ((J1708ConfiguredNode)model.NodeFilters.Single().ConfigEvent).Addr);
            Assert.Equal(OperationMode.BlockFilter, ((IFilterBlock)loaded).Configuration.FilterMode);
            // Loading registers another hook, which Hooks.Last now returns; it must come back
            // configured.
            Assert.False(h.App.Hooks.Last().BlockUnconfigured);
            // The loaded proxy is not owned by the harness, so it is disposed here.
            loaded.Dispose();
        }
    }

    [Fact]
    public void ParameterText_PrefixesAndLimits()
    {
        uint value;
        uint value2;
        JaldaNex.J1587.FilterBlock.Parameters.ParameterType type;
        // A PPID prefix with a 0x hex part parses to value 31 with type PPID. The text 1024 is
        // rejected, and so is a range whose two ends are equal.
        Assert.True(Utils.GetValidParameterFromHexDecText("PPID0x1F", false, out value, out type));
        Assert.Equal(31u, value);
        Assert.Equal(JaldaNex.J1587.FilterBlock.Parameters.ParameterType.PPID, type);
        Assert.False(Utils.GetValidParameterFromHexDecText("1024", false, out value, out type));
        Assert.False(Utils.GetValidParameterRangeFromHexDecText("5-5", false, out value, out value2, out type));
    }

    [Fact]
    public void ProprietaryDatabases_AreFoundByName()
    {
        string volvo = Path.Combine(Path.GetTempPath(), "Volvo_J1708.dbc");
        // The sample database is copied to the temp folder under a file name that the
        // proprietary-database checks match by name. The copy overwrites any earlier one.
        File.Copy(SampleDatabase, volvo, true);
        using (Harness h = new Harness(volvo))
        using (JaldaNex.DatabaseUtils.DBLibManager manager = new JaldaNex.DatabaseUtils.DBLibManager(h.App.Database))
        {
            // Only the check that matches the copied file's name returns true; the other
            // proprietary check stays false.
            Assert.True(JaldaNex.J1587.FilterBlock.Parameters.IsVolvoDBAdded(manager));
            Assert.False(JaldaNex.J1587.FilterBlock.Parameters.IsTorronixDBAdded(manager));
        }
    }
}
