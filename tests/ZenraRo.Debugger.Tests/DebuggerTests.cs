/*
 * Drives the debugger's window through its real handlers: tabs, breakpoints, stepping, watch and
 * variable lists, find dialogs, saved configuration and the language lexer. Each test builds a
 * fresh Harness around the Node1.can sample; its Model, Program, Control and Editor are read back
 * after each action. Private handlers are reached by name through Harness.Call and Reflect, and
 * controls through their field names. Harness.Pump runs between an action and an assertion whose
 * result appears only after queued window work. Editor lines are zero-based, so each breakpoint
 * call passes the 1-based source line minus one.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using DevExpress.XtraTreeList;
using HostStart;
using ZenraRo.Debugger;
using ZenraRo.Debugger.CAPL;
using ZenraRo.Debugger.Windows.Breakpoints;
using ZenraRo.Debugger.Windows.FileSelectionDialog;
using ZenraRo.Debugger.Windows.Find;
using Xunit;

public class DebuggerTests
{
    private const int CounterLine = 25; // "  gCounter++;" in Node1.can (1-based)

    [Fact]
    public void FileTabs_OpenAndClose()
    {
        using (var h = new Harness())
        {
            // The harness starts with Node1.can open, so one tab is already there.
            Assert.Equal(1, h.Control.TabControl.TabCount);
            Assert.Equal("Node1: Node1.can", h.Control.TabControl.TabPages[0].Text);

            h.Model.OpenFile(h.File(1).FilePath, true, true);
            Harness.Pump();
            Assert.Equal(2, h.Control.TabControl.TabCount);

            h.Control.TabControl.SelectedIndex = 1;
            // Closing goes through the tab context menu's handler with the selected tab, the
            // second one, as its target.
            Harness.Call(h.Control, "mTabContextMenu_ItemClicked", null, new ToolStripItemClickedEventArgs(Reflect.Get<ToolStripItem>(h.Control, "mCloseToolStripMenuItem")));
            Assert.Equal(1, h.Control.TabControl.TabCount);
            // Closing a tab hides the file rather than dropping it from the program.
            Assert.False(h.File(1).IsVisible);
        }
    }

    [Fact]
    public void Start_TabsNameTheFilesOfTheCommandLine()
    {
        string title = null;
        // The handler reads the first tab title while the start form is showing and closes it, so
        // Start can return.
        Dialogs.OnDialog<Form>(window =>
        {
            title = window.Controls.OfType<DebuggerControl>().Single().TabControl.TabPages[0].Text;
            window.Close();
        });

        // A zero result from Start is the exit code of a normal run with the sample file on the
        // command line.
        Assert.Equal(0, new HostStart.Parts.Part024().Start(new[] { Path.Combine(Harness.DataDir, "Node1.can") }));
        Assert.Equal("Node1: Node1.can", title);
    }

    [Fact]
    public void ToolbarOpen_OpensTheFileCheckedInTheDialog()
    {
        using (var h = new Harness())
        {
            Dialogs.OnDialog<FileSelectionDialog>(dialog =>
            {
                // The dialog lists two files and only the closed one is unchecked, so Single picks
                // Node1Utils.cin.
                Reflect.Get<ListView>(dialog, "mFlickerFreeListView").Items.Cast<ListViewItem>().Single(i => !i.Checked).Checked = true;
                Reflect.Get<Button>(dialog, "mBtnOK").PerformClick();
            });
            h.Click("mOpenToolStripButton");

            Assert.Equal(new[] { "Node1: Node1.can", "Node1: Node1Utils.cin" }, h.Control.TabControl.TabPages.Cast<TabPage>().Select(t => t.Text));
        }
    }

    [Fact]
    public void FileChangedOnDisk_ReloadsInItsTab()
    {
        // The file is edited in a temporary copy so the shared sample data stays unchanged for the
        // other tests.
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        foreach (string name in new[] { "Node1.can", "Node1Utils.cin" })
            File.Copy(Path.Combine(Harness.DataDir, name), Path.Combine(folder, name));
        using (var h = new Harness(folder))
        {
            File.AppendAllText(Path.Combine(folder, "Node1.can"), "// edited on disk\n");
            // Reloading is not immediate, so the test polls up to 30 times at 100 ms, about three
            // seconds, pumping messages between checks.
            for (int i = 0; i < 30 && !h.Editor.Document.Text.Contains("// edited on disk"); i++)
            {
                System.Threading.Thread.Sleep(100);
                Harness.Pump();
            }

            Assert.Contains("// edited on disk", h.Editor.Document.Text);
        }
    }

    [Fact]
    public void FileSelectionDialog_ListsTheFilesInOpenedAndClosedGroups()
    {
        using (var h = new Harness())
        using (var dialog = new FileSelectionDialog(h.Program.GetAllFiles(), new List<string>()))
        {
            ListView list = Reflect.Get<ListView>(dialog, "mFlickerFreeListView");
            // Both program files are listed, but only the open Node1.can falls in the opened
            // group, and it is checked.
            Assert.Equal(2, list.Items.Count);
            Assert.Single(list.Groups["mFlickerFreeListViewGroupOpenedFiles"].Items);
            Assert.True(list.Groups["mFlickerFreeListViewGroupOpenedFiles"].Items[0].Checked);
        }
    }

    [Fact]
    public void RunStepAndContinue_StopAtTheBreakpoint()
    {
        using (var h = new Harness())
        {
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, CounterLine - 1);
            h.Program.StartMeasurement();
            h.RunToBreak();
            Assert.Equal(ProgramState.eBreakTimeout, h.Model.State);
            Assert.Equal(CounterLine, h.Program.CurrentStatement.StartLine);
            Assert.Contains("Program", h.Control.Text);

            h.Click("mStepOverToolStripButton");
            Assert.Equal(CounterLine + 1, h.Program.CurrentStatement.StartLine);
            // One step over the increment leaves gCounter at 1, which the variables list shows as
            // text.
            Assert.Equal("1", h.Model.Variables.First(v => v.Name == "gCounter").Value);

            h.Click("mStartContinueToolStripButton");
            Assert.Equal(ProgramState.eRunning, h.Model.State);
        }
    }

    [Fact]
    public void Continue_ClearsTheCurrentStatementMarker()
    {
        using (var h = new Harness())
        {
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, CounterLine - 1);
            h.Program.StartMeasurement();
            h.RunToBreak();
            // The "Current statement" layer marks where execution stopped; it holds one indicator
            // while halted and none once running again.
            SpanIndicatorLayer layer = h.Editor.Document.SpanIndicatorLayers["Current statement"];
            Assert.Equal(1, layer.Count);

            h.Click("mStartContinueToolStripButton");
            Assert.Equal(0, layer.Count);
        }
    }

    [Fact]
    public void StepOver_MovesTheCurrentStatementMarker()
    {
        using (var h = new Harness())
        {
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, CounterLine - 1);
            h.Program.StartMeasurement();
            h.RunToBreak();
            h.Click("mStepOverToolStripButton");

            SpanIndicatorLayer layer = h.Editor.Document.SpanIndicatorLayers["Current statement"];
            // After a step only one marker remains, and it starts at the next statement, so the
            // old one was removed, not left beside it.
            Assert.Equal(new[] { h.OffsetOf("gData[1] = gCounter;") }, Enumerable.Range(0, layer.Count).Select(i => layer[i].TextRange.StartOffset));
        }
    }

    [Fact]
    public void StepInto_EntersTheProgramsFunction()
    {
        using (var h = new Harness())
        {
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, 29 - 1); // "  Accumulate(step);"
            h.Program.StartMeasurement();
            h.RunToBreak();
            h.Click("mStepIntoToolStripButton");
            // Stepping into the call moves the current statement to the function's file, the
            // second file of the program.
            Assert.Equal(h.File(1).FileId, h.Program.CurrentStatement.FileId);
            Assert.Equal(2, h.Control.TabControl.TabCount); // the function's file is opened
        }
    }

    [Fact]
    public void DebugMode_TogglesWhileNoMeasurementRuns()
    {
        using (var h = new Harness())
        {
            // With no measurement running, the button switches debugging off.
            h.Click("mDebugModeToolStripButton");
            Assert.False(h.Program.IsDebuggingActive);
            h.Program.StartMeasurement();
            // Once a measurement runs, the switch state is eMeasurementActive and a further click
            // leaves debugging off.
            Assert.Equal(ModeSwitchState.eMeasurementActive, h.Model.DebugModeSwitchState);
            h.Click("mDebugModeToolStripButton");
            Assert.False(h.Program.IsDebuggingActive);
        }
    }

    [Fact]
    public void Breakpoints_InsertDisableHaltAndRemoveAll()
    {
        using (var h = new Harness())
        {
            IFile file = h.File(0);
            // a click on a line without a statement sets it on the next statement
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, 22 - 1);
            IBreakpoint breakpoint = h.Model.GetBreakpoint(file, 24);
            Assert.NotNull(breakpoint);
            SpanIndicatorLayer layer = h.Editor.Document.SpanIndicatorLayers["Breakpoint"];
            Assert.Equal(1, layer.Count);

            Harness.Call(h.Control, "EnableDisableBreakpoint", 24 - 1);
            Assert.Equal(BreakpointState.eBreakpointDisabled_ByUser, h.Model.GetBreakpointState(file, breakpoint));
            Assert.False(layer[0].Enabled);

            Harness.Call(h.Control, "ToggleBreakProgramSimulation", 24 - 1);
            Assert.False(breakpoint.HaltSimulation);

            Harness.Call(h.Control, "AddRemoveBreakpoint", false, 26 - 1);
            h.Model.DisableAllBreakpoints(file);
            Assert.All(h.Model.GetBreakpointsForFile(file).GetAllBreakpoints(), b => Assert.False(b.Active));
            // Removing all breakpoints clears both the file's list and the editor's indicator
            // layer.
            h.Model.RemoveAllBreakpoints(file, true);
            Assert.Empty(file.GetBreakpoints());
            Assert.Equal(0, layer.Count);
        }
    }

    [Fact]
    public void Breakpoints_AClickAboveAStatementThatHasOne_AddsNoSecond()
    {
        using (var h = new Harness())
        {
            IFile file = h.File(0);
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, 24 - 1);
            // the "{" line above sets on the same statement
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, 23 - 1);
            Assert.Single(file.GetBreakpoints());
            Assert.Single(h.Model.BreakpointsList);

            // Clicking the statement's own line again removes the breakpoint from both lists.
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, 24 - 1);
            Assert.Empty(file.GetBreakpoints());
            Assert.Empty(h.Model.BreakpointsList);
        }
    }

    [Fact]
    public void BreakpointState_FollowsDebugModeAndRealMode()
    {
        using (var h = new Harness())
        {
            IFile file = h.File(0);
            // Adding through the file's breakpoint list, not the editor, still gives a breakpoint
            // that reads as active.
            IBreakpoint breakpoint = h.Model.GetBreakpointsForFile(file).AddBreakpoint(CounterLine, true);
            Assert.Equal(BreakpointState.eBreakpointActive, h.Model.GetBreakpointState(file, breakpoint));
            h.App.HostOptions.IsRealMode = true;
            // Real mode disables simulation breakpoints without changing the breakpoint itself.
            Assert.Equal(BreakpointState.eBreakpointDisabled_SimBPInRealMode, h.Model.GetBreakpointState(file, breakpoint));
            h.Program.IsDebuggingActive = false;
            // Real mode is still on here, so debugging off takes precedence when both apply.
            Assert.Equal(BreakpointState.eBreakpointDisabled_DebuggingOff, h.Model.GetBreakpointState(file, breakpoint));
        }
    }

    [Fact]
    public void BreakpointsWindow_ListsDisablesDeletesAndGoesToSource()
    {
        using (var h = new Harness())
        {
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, CounterLine - 1);
            var window = Reflect.Get<BreakpointsListControl>(h.Control, "mBreakpointsListControl");
            // Activating the tool window before pumping lets the breakpoint tree fill its nodes.
            Reflect.Get<ActiproSoftware.UIStudio.Dock.ToolWindow>(h.Control, "mBreakpointsToolWindow").Activate();
            Harness.Pump();
            TreeList tree = Reflect.Get<TreeList>(window, "mTreeListBreakpoints");
            Assert.Single(tree.Nodes);
            // The list names a breakpoint by file and 1-based line.
            Assert.Equal("Node1.can, Line 25", ((IBreakpointItem)tree.Nodes[0]["ID"]).Name);

            Reflect.Get<ToolStripItem>(window, "btnDisableAllBreakpoints").PerformClick();
            Assert.False(h.Model.GetBreakpoint(h.File(0), CounterLine).Active);

            tree.FocusedNode = tree.Nodes[0];
            Reflect.Get<ToolStripItem>(window, "btnGoToSourceCode").PerformClick();
            Assert.Equal(CounterLine - 1, h.Editor.Caret.DocumentPosition.Line);

            // The node is focused again so the delete button acts on this breakpoint.
            tree.FocusedNode = tree.Nodes[0];
            Reflect.Get<ToolStripItem>(window, "btnDeleteBreakpoint").PerformClick();
            Harness.Pump();
            Assert.Empty(tree.Nodes);
            Assert.Empty(h.File(0).GetBreakpoints());
        }
    }

    [Fact]
    public void BreakpointsWindow_OneClickOnTheEnabledCheckDisablesAndTheNextEnables()
    {
        using (var h = new Harness())
        {
            Harness.Call(h.Control, "AddRemoveBreakpoint", true, CounterLine - 1);
            var window = Reflect.Get<BreakpointsListControl>(h.Control, "mBreakpointsListControl");
            Reflect.Get<ActiproSoftware.UIStudio.Dock.ToolWindow>(h.Control, "mBreakpointsToolWindow").Activate();
            Harness.Pump();
            TreeList tree = Reflect.Get<TreeList>(window, "mTreeListBreakpoints");
            var enabled = Reflect.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(window, "colEnabled");
            System.Drawing.Rectangle row = tree.Nodes[0].TreeNode.Bounds;
            int y = row.Y + row.Height / 2;
            // The x position is found by scanning the row's pixels until the hit test reports the
            // enabled column, then moving two pixels inside that cell.
            int x = Enumerable.Range(row.X, row.Width).First(i => tree.CalcHitInfo(new System.Drawing.Point(i, y)).Column == enabled) + 2;

            // The first click turns the active breakpoint off and the second turns it back on;
            // each pass sends a full down and up pair.
            foreach (bool active in new[] { false, true })
            {
                foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                    Reflect.Call(tree, handler, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                Harness.Pump();
                Assert.Equal(active, h.Model.GetBreakpoint(h.File(0), CounterLine).Active);
            }
        }
    }

    [Fact]
    public void WatchAndHover_ShowTheVariableUnderTheCaret()
    {
        using (var h = new Harness())
        {
            h.Program.StartMeasurement();
            // The caret is placed two characters into gLimit, so the watch command picks up the
            // identifier around it.
            h.Editor.Caret.Offset = h.OffsetOf("gLimit") + 2;
            h.Click("mAddRemoveWatchItem");
            Assert.Equal("gLimit", h.Model.WatchedVariables.Single().Name);
            var watchWindow = Reflect.Get<VariableListControl>(h.Control, "mWatchListControl");
            TreeList watch = Reflect.Get<TreeList>(watchWindow, "mTreeListVariables");
            Assert.Single(watch.Nodes);
            // With the measurement running, gLimit shows the value 5 in the watch list.
            Assert.Equal("5", Harness.Cell(watchWindow, watch.Nodes[0], "colValue"));

            var hover = new EditorViewMouseEventArgs(h.Editor.SelectedView, MouseButtons.None,
                new HitTestResult(SyntaxEditorHitTestTarget.Text, 9, h.OffsetOf("gLimit") + 1, System.Drawing.Point.Empty));
            Harness.Call(h.Control, "editor_ViewMouseHover", h.Editor, hover);
            // The tooltip begins with the variable's name and current value.
            Assert.StartsWith("gLimit: 5", hover.ToolTipText);

            // The same command on a watched variable removes it from the model and the list.
            h.Click("mAddRemoveWatchItem");
            Assert.Empty(h.Model.WatchedVariables);
            Assert.Empty(watch.Nodes);
        }
    }

    [Fact]
    public void WatchList_AfterADropOfVariables_RefusesADragOfText()
    {
        using (var h = new Harness())
        {
            var window = Reflect.Get<VariableListControl>(h.Control, "mWatchListControl");
            TreeList watch = Reflect.Get<TreeList>(window, "mTreeListVariables");
            // The variable drop uses the full name of List<IVariable> as its data format, the form
            // the watch list accepts.
            var variables = new DataObject(typeof(List<IVariable>).FullName, h.Program.GetVariables().Where(v => v.Name == "gLimit").ToList());
            // Both drops go through drag-enter then drop; the plain-text drop of the same name
            // must not add a second entry.
            foreach (DataObject data in new[] { variables, new DataObject(DataFormats.Text, "gLimit") })
            {
                var e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                Harness.Call(window, "mTreeListVariables_DragEnter", watch, e);
                Harness.Call(window, "mTreeListVariables_DragDrop", watch, e);
            }

            Assert.Equal("gLimit", h.Model.WatchedVariables.Single().Name);
        }
    }

    [Fact]
    public void OneClickOnTheWatchCellOfAVariable_WatchesIt()
    {
        using (var h = new Harness())
        {
            var window = Reflect.Get<VariableListControl>(h.Control, "mVariablesListControl");
            TreeList tree = Reflect.Get<TreeList>(window, "mTreeListVariables");
            DevExpress.XtraTreeList.Nodes.TreeListNode limit = tree.Nodes.First(n => "gLimit".Equals(Harness.Cell(window, n, "colName")));
            // Focus is moved to another row first, so the single click lands on a row that is not
            // focused.
            tree.FocusedNode = tree.Nodes.First(n => n != limit);
            var watch = Reflect.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(window, "colWatch");
            System.Drawing.Rectangle row = limit.TreeNode.Bounds;
            int y = row.Y + row.Height / 2;
            // As in the breakpoint test, the x position is scanned until the hit test reports the
            // watch column, then shifted two pixels inside.
            int x = Enumerable.Range(row.X, row.Width).First(i => tree.CalcHitInfo(new System.Drawing.Point(i, y)).Column == watch) + 2;

            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                Reflect.Call(tree, handler, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Harness.Pump();

            Assert.Equal("gLimit", h.Model.WatchedVariables.Single().Name);
        }
    }

    [Fact]
    public void VariablesWindow_ExpandsAnArrayAndFiltersByName()
    {
        using (var h = new Harness())
        {
            var window = Reflect.Get<VariableListControl>(h.Control, "mVariablesListControl");
            TreeList tree = Reflect.Get<TreeList>(window, "mTreeListVariables");
            DevExpress.XtraTreeList.Nodes.TreeListNode data = tree.Nodes.First(n => "gData".Equals(Harness.Cell(window, n, "colName")));
            data.Expanded = true;
            Harness.Pump();
            // Expanding the gData array shows one child node per element, four in the sample.
            Assert.Equal(4, data.Nodes.Count);

            var search = Reflect.Get<Vector.Common.Forms.SearchControl>(window, "mSearchControl");
            search.SearchTextComboBox.Text = "gTot";
            Harness.Call(search, "mBtnSearch_Click", null, null);
            // After the search for "gTot", only gTotal remains visible among the top-level nodes.
            Assert.Equal(new[] { "gTotal" }, tree.Nodes.Where(n => n.Visible).Select(n => (string)Harness.Cell(window, n, "colName")).ToArray());
        }
    }

    [Fact]
    public void FindAndGoToLine_MoveTheSelection()
    {
        using (var h = new Harness())
        {
            FindDialog find = FindDialog.Instance(h.Control, true);
            Reflect.Get<ComboBox>(find, "comboBoxFindWhat").Text = "setTimer";
            Harness.Call(find, "buttonFindWhat_Click", null, null);
            // The first search selects the first occurrence of setTimer from the document start.
            Assert.Equal(h.OffsetOf("setTimer"), h.Editor.SelectedView.Selection.FirstOffset);
            Harness.Call(find, "buttonFindWhat_Click", null, null);
            // A repeated search moves on, and in this sample it lands on the last occurrence.
            Assert.Equal(h.Editor.Document.Text.LastIndexOf("setTimer"), h.Editor.SelectedView.Selection.FirstOffset);
            find.Close();

            using (var goTo = new GotToLineDialog(h.Editor, h.Control))
            {
                Reflect.Get<TextBox>(goTo, "textBoxLineNumber").Text = "16";
                Harness.Call(goTo, "buttonOK_Click", null, null);
                Assert.Equal(15, h.Editor.Caret.DocumentPosition.Line);
            }
        }
    }

    [Fact]
    public void SavedConfiguration_KeepsTheWatchListAndLayout()
    {
        var stream = new MemoryStream();
        using (var h = new Harness())
        {
            h.Model.AddWatch(new WatchedVariable(h.Model.Variables.First(v => v.Name == "gCounter")));
            h.Click("mBreakpointsToolStripButton");
            // The configuration is saved while the harness is still alive, and it is loaded only
            // after the harness is disposed.
            ConfigurationSerializer.Save(h.Component, stream);
        }
        stream.Position = 0;
        var loaded = (DebuggerComponent)ConfigurationSerializer.Load(stream);
        // The loaded component is attached to a new host before its model is read.
        loaded.Attach(new HostStart.Debugger024.DebuggerHostApplication());
        Assert.Equal("gCounter", loaded.Model.WatchedVariables.Single().Name);
        // Clicking the breakpoints button closes that window, and the saved layout records it as
        // not open.
        Assert.Contains("Key=\"Breakpoints\" Open=\"false\"", loaded.Model.WindowLayout);
    }

    [Fact]
    public void CaplLanguage_ColoursKeywordsIdentifiersAndComments()
    {
        // The lexer is called directly, with no editor, so only the token list is checked.
        List<IToken> tokens = CaplSyntaxLanguage.Instance.Lex("int x = 5; // note");
        Assert.Equal(CaplTokenID.Int, tokens[0].ID);
        Assert.Equal("Keywords", tokens[0].HighlightingStyleKey);
        // Offset 4 is the x after "int ", which is lexed as an identifier.
        Assert.Equal(CaplTokenID.Identifier, tokens.First(t => t.StartOffset == 4).ID);
        Assert.True(tokens.Last().IsComment);
    }

    [Fact]
    public void HelpAndKeys_GoToTheHost()
    {
        using (var h = new Harness())
        {
            Harness.Call(h.Control, "DebuggerControl_HelpRequested", h.Control, new HelpEventArgs(System.Drawing.Point.Empty));
            // A help request with no context gives help id 0 to the host application.
            Assert.Equal(0u, h.App.LastHelpId);
            Harness.Call(h.Control, "mTabControl_KeyDown", h.Control.TabControl, new KeyEventArgs(Keys.F5));
            // F5 pressed on the tab control is passed on to the host application.
            Assert.Equal(Keys.F5, h.App.LastKey);
        }
    }
}
