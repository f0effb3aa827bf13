/*
 * Exercises the start value list editor end to end through a Harness that hosts the controller,
 * its tree and an application with system variable, signal and environment variable values. Each
 * test builds a list, often with WithSymbols, and then drives menu handlers, mouse and key events
 * or controller methods. It then checks the tree rows or the values the application holds. Several
 * tests call MeasurementStart to see which start values get written. The save/load tests commit
 * the host configuration and round-trip a controller through ConfigurationSerializer in a
 * MemoryStream. Handlers, fields and properties are reached by their string names, so renaming
 * them breaks these tests.
 */
using System;
using System.IO;
using System.Linq;
using HostStart;
using JaldaNex.StartValuesService;
using Xunit;

namespace JaldaNex.StartValues.Tests
{
    public class StartValuesTests
    {
        /// <summary>
        /// Builds a harness whose default group holds the given symbols. Nodes[0] is selected first
        /// so that InsertSymbols places the rows there, and Idle runs before the harness is
        /// returned. The caller owns the harness and disposes it through using.
        /// </summary>
        private static Harness WithSymbols(params string[] fullNames)
        {
            var h = new Harness();
            h.Select(h.Tree.Nodes[0]);
            h.InsertSymbols(fullNames);
            h.Idle();
            return h;
        }


        [Fact]
        public void Tree_ShowsDefaultGroupAndColumns()
        {
            using (var h = new Harness())
            {
                // A fresh list has the group row General1 followed by one child row of two spaces.
                // Rows() indents child rows by two spaces, so this child is an empty line.
                Assert.Equal(new[] { "General1", "  " }, h.Rows());
                // The PhysValue column must exist and be visible, because the value tests below
                // read and write that field by name.
                Assert.Contains(h.Tree.Columns, c => c.FieldName == "PhysValue" && c.Visible);
            }
        }

        [Fact]
        public void Insert_VariableSignalAndGroup()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                // Adding an empty group leaves the inserted symbols in the first group, so there
                // are exactly two rows starting with General afterwards.
                h.Click("addEmptyGroupToolStripMenuItem_Click");
                Assert.Contains("  Test::Gear", h.Rows());
                Assert.Contains("  Engine::EngineData::EngineSpeed", h.Rows());
                Assert.Equal(2, h.Rows().Count(r => r.StartsWith("General")));
            }
        }

        [Fact]
        public void DeleteAndUndo()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                // Deleting acts on the selection, so the row is selected first. Node returns null
                // once no row has that name, and undo brings the row back.
                h.Select(h.Node("Test::Gear"));
                h.Click("deleteToolStripMenuItem_Click");
                Assert.Null(h.Node("Test::Gear"));
                h.Click("undoToolStripMenuItem_Click");
                Assert.NotNull(h.Node("Test::Gear"));
            }
        }

        [Fact]
        public void CopyAndPaste()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Select(h.Node("Test::Gear"));
                h.Click("copyToolStripMenuItem_Click");
                // The copied row is pasted with the group Nodes[0] selected, which leaves the
                // original and the copy as two rows named Test::Gear.
                h.Select(h.Tree.Nodes[0]);
                h.Click("pasteToolStripMenuItem_Click");
                Assert.Equal(2, h.Rows().Count(r => r.Trim() == "Test::Gear"));
            }
        }

        [Fact]
        public void StartValues_FromCurrentValues_WrittenAtMeasurementStart()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                // Worked trace: the current value 4 is captured as the start value, then the
                // variable is changed to 2. MeasurementStart writes the captured 4 back.
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 4L;
                h.Click("mSetAllSVToCurrentValues_Click");
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 2L;
                h.App.StartValuesManager.MeasurementStart();
                Assert.Equal(4L, h.App.SystemVariables.GetSystemVariable("Test::Gear").Value);
                // EngineSpeed was also taken from its current value, and the raw value 0 is what
                // measurement start writes for it.
                Assert.Equal(0u, h.App.SignalValues["Engine::EngineData::EngineSpeed"]);
            }
        }

        [Fact]
        public void ExportAndImport()
        {
            // A GUID without dashes makes the temp file name unique, so runs do not share the
            // file.
            string file = Path.Combine(Path.GetTempPath(), "sv020-" + Guid.NewGuid().ToString("N") + ".csv");
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed", "Engine::EnvGear"))
            {
                string error = null;
                // The error string is filled by ref and becomes the assertion message when a
                // controller call returns false.
                Assert.True(h.Controller.ExportStartValueList(file, ref error), error);
                // Deleting the whole list between export and import proves that the rows found
                // later come from the file and not from the old list.
                Assert.True(h.Controller.DeleteStartValueList(ref error), error);
                Assert.Null(h.Node("Test::Gear"));
                Assert.True(h.Controller.ImportStartValueList(file, ref error), error);
                // The tree is refreshed through RefreshData, called by name, before the imported
                // rows are looked up.
                h.Call("RefreshData");
                Assert.NotNull(h.Node("Test::Gear"));
                // The environment variable Engine::EnvGear survives the CSV round trip together
                // with the system variable.
                Assert.NotNull(h.Node("Engine::EnvGear"));
            }
        }

        [Fact]
        public void SaveAndLoad()
        {
            var stream = new MemoryStream();
            using (var h = WithSymbols("Test::Gear"))
            {
                ((HostStart.Afdx006.AfdxConfiguration)h.App.Configuration).Commit();
                // The host configuration is committed before Save. The controller is serialized
                // into the stream while its harness is still alive.
                ConfigurationSerializer.Save(h.Controller, stream);
            }
            // The stream is rewound after writing, otherwise Load would start reading at its end.
            stream.Position = 0;
            // Load returns the controller as an object. The cast result is then wrapped in a new
            // Harness so the tree built from the loaded list can be inspected.
            var loaded = (StartValuesController)ConfigurationSerializer.Load(stream);
            using (var h = new Harness(loaded))
            {
                Assert.NotNull(h.Node("Test::Gear"));
            }
        }

        [Fact]
        public void SaveAndLoad_KeepsAHexRawValueWiderThan32Bits()
        {
            var stream = new MemoryStream();
            using (var h = WithSymbols("Test::Gear"))
            {
                // 0x100000000 is 2^32, one more than the largest unsigned 32-bit value 0xFFFFFFFF.
                // The row therefore needs a wider raw value, and the test expects the same hex
                // text after loading.
                h.Node("Test::Gear").SetValue("RawValue", "0x100000000");
                h.Idle();
                ((HostStart.Afdx006.AfdxConfiguration)h.App.Configuration).Commit();
                ConfigurationSerializer.Save(h.Controller, stream);
            }
            stream.Position = 0;
            var loaded = (StartValuesController)ConfigurationSerializer.Load(stream);
            using (var h = new Harness(loaded))
            {
                Assert.Equal("0x100000000", h.Node("Test::Gear").GetDisplayText("RawValue"));
            }
        }

        [Fact]
        public void Help_And_Options()
        {
            using (var h = new Harness())
            {
                // HelpRequested returns true, and the help id it passes to the application is
                // recorded in LastHelpId.
                Assert.True(h.Controller.HelpRequested());
                Assert.Equal(207u, h.App.LastHelpId);
                // The options link handler must open the global options dialog of the start values
                // manager.
                h.Click("mGlobalOptionDlgLink_Click");
                Assert.True(h.App.StartValuesManager.OptionsDialogOpened);
            }
        }

        [Fact]
        public void EditValue_AndDeactivateList()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                // Worked values: Gear takes the physical value 3 and is written as 3.
                // EngineSpeed's physical 100 is written as the raw value 400, a factor of 4, and
                // the later test that reads raw 200 back as physical 50 matches this factor.
                h.Node("Test::Gear").SetValue("PhysValue", "3");
                h.Node("Engine::EngineData::EngineSpeed").SetValue("PhysValue", "100");
                h.Idle();
                h.App.StartValuesManager.MeasurementStart();
                Assert.Equal(3L, h.App.SystemVariables.GetSystemVariable("Test::Gear").Value);
                Assert.Equal(400u, h.App.SignalValues["Engine::EngineData::EngineSpeed"]);

                // the list's activation off: nothing is written at measurement start
                h.Click("mActivateStartValueList_Click");
                // After the activation toggle, the 5 set here must survive MeasurementStart,
                // because an inactive list writes nothing.
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 5L;
                h.App.StartValuesManager.MeasurementStart();
                Assert.Equal(5L, h.App.SystemVariables.GetSystemVariable("Test::Gear").Value);
            }
        }

        [Fact]
        public void NegativePhysicalValue_WithinTheRawRange_WrittenAtMeasurementStart()
        {
            // EngineTemp: 8 bits signed, offset -40: raw -128..127 is physical -168..87
            using (var h = WithSymbols("Engine::EngineData::EngineTemp"))
            {
                // Worked trace: raw = physical - offset = -150 - (-40) = -110, which lies in
                // -128..127, so -110 is written.
                h.Node("Engine::EngineData::EngineTemp").SetValue("PhysValue", "-150");
                h.Idle();
                h.App.StartValuesManager.MeasurementStart();
                Assert.Equal(-110, h.App.SignalValues["Engine::EngineData::EngineTemp"]);

                // -200 would give raw -160, which is below -128. The assertion expects the earlier
                // -110 to remain, so this start value changes nothing.
                h.Node("Engine::EngineData::EngineTemp").SetValue("PhysValue", "-200");
                h.Idle();
                h.App.StartValuesManager.MeasurementStart();
                Assert.Equal(-110, h.App.SignalValues["Engine::EngineData::EngineTemp"]);
            }
        }

        [Fact]
        public void ResetSymbols_ToInitialValues_AndUpdateSymbols()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Node("Test::Gear").SetValue("PhysValue", "3");
                h.Idle();
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 9L;
                // Resetting to the definition values sets Gear to 1 and ignores both the current 9
                // and the start value 3. The reset tests below also show 1 as Gear's initial
                // value.
                h.Click("mResetAllValuesToDBValues_Click");
                Assert.Equal(1L, h.App.SystemVariables.GetSystemVariable("Test::Gear").Value);

                // the host's service: symbols to the start values, start values to the current values
                h.Controller.UpdateSymbols(string.Empty);
                Assert.Equal(3L, h.App.SystemVariables.GetSystemVariable("Test::Gear").Value);
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 6L;
                h.Controller.UpdateStartValues(string.Empty, true);
                Assert.Equal("6", h.Node("Test::Gear").GetDisplayText("PhysValue"));
            }
        }

        [Fact]
        public void ResetButton_ShownByIniSetting()
        {
            using (var h = new Harness())
            {
                // Without any settings file the reset button stays hidden.
                Assert.False(ShowResetButton(h.Controller));
            }
            // A fresh settings directory gets a can.ini whose StartValues section sets
            // ShowResetSymbolsButton to 1. The application is built on that directory, and the
            // controller built on it shows the button.
            string settings = Path.Combine(Path.GetTempPath(), "sv020-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(settings);
            File.WriteAllText(Path.Combine(settings, "can.ini"), "[StartValues]\nShowResetSymbolsButton=1\n");
            var app = new HostStart.StartValues020.StartValuesApplication(null, settings);
            var controller = new StartValuesController(app);
            Assert.True(ShowResetButton(controller));
            // No harness owns this controller, so the test disposes it itself.
            controller.Dispose();
        }

        private static bool ShowResetButton(StartValuesController controller)
        {
            // The property is read through reflection with both public and non-public flags, so it
            // is found whichever access it has.
            return (bool)typeof(StartValuesController).GetProperty("ShowResetButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(controller);
        }

        [Fact]
        public void Find_Collapse_ValidationOff()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                // The search text is put into the combo box field, and FindNext then focuses the
                // row whose name contains Speed. Test::Gear does not match it.
                var search = (System.Windows.Forms.ToolStripComboBox)h.Field("mSearchToolStripComboBox");
                search.Text = "Speed";
                h.Click("FindNextToolStripButton_Click");
                Assert.Equal("Engine::EngineData::EngineSpeed", h.Tree.FocusedNode.GetDisplayText("Name"));

                // Collapsing and expanding all rows are checked through the expanded state of the
                // first group.
                h.Click("mCollapseAll_Click");
                Assert.False(h.Tree.Nodes[0].Expanded);
                h.Click("mExpandAll_Click");
                Assert.True(h.Tree.Nodes[0].Expanded);

                var validation = (System.Windows.Forms.ToolStripButton)h.Field("mValidationToolStripButton");
                // The button is unchecked before its click handler runs. The tooltip then offers
                // to activate validation, which means validation is now off.
                validation.Checked = false;
                h.Click("mValidationToolStripButton_Click");
                Assert.Equal("Activate validation for all values in the start value list", validation.ToolTipText);
            }
        }

        [Fact]
        public void KindCommands_ChangeOnlyTheirKind()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                // Both current values are set, but the signals-only command must leave Gear at its
                // initial start value 1.
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 4L;
                h.App.SignalValues["Engine::EngineData::EngineSpeed"] = 200u;
                ((System.Windows.Forms.ToolStripItem)h.Field("mSetSVSignalsToCurrentValues")).PerformClick();
                // Worked value: the current raw 200 becomes the physical start value 50, because
                // 200 / 4 = 50.
                Assert.Equal("50", h.Node("Engine::EngineData::EngineSpeed").GetDisplayText("PhysValue"));
                Assert.Equal("1", h.Node("Test::Gear").GetDisplayText("PhysValue"));

                ((System.Windows.Forms.ToolStripItem)h.Field("mResetSysVarValuesToInitValues")).PerformClick();
                Assert.Equal(1L, h.App.SystemVariables.GetSystemVariable("Test::Gear").Value);
                Assert.Equal(200u, h.App.SignalValues["Engine::EngineData::EngineSpeed"]);
            }
        }

        [Fact]
        public void EnvVarCommands_ChangeOnlyEnvVars()
        {
            using (var h = WithSymbols("Engine::EnvGear", "Engine::EnvLevel", "Test::Gear"))
            {
                h.App.EnvVarValues["Engine::EnvGear"] = 4;
                h.App.EnvVarValues["Engine::EnvLevel"] = 50.0;
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 3L;
                ((System.Windows.Forms.ToolStripItem)h.Field("mSetSVEnvVarToCurrentValues")).PerformClick();
                Assert.Equal("4", h.Node("Engine::EnvGear").GetDisplayText("PhysValue"));
                Assert.Equal("50", h.Node("Engine::EnvLevel").GetDisplayText("PhysValue"));
                Assert.Equal("1", h.Node("Test::Gear").GetDisplayText("PhysValue"));

                ((System.Windows.Forms.ToolStripItem)h.Field("mResetSVEnvVarToInitValues")).PerformClick();
                Assert.Equal("2", h.Node("Engine::EnvGear").GetDisplayText("PhysValue"));
                Assert.Equal("12.5", h.Node("Engine::EnvLevel").GetDisplayText("PhysValue"));

                ((System.Windows.Forms.ToolStripItem)h.Field("mResetEnvVarValuesToDBValues")).PerformClick();
                Assert.Equal(2, h.App.EnvVarValues["Engine::EnvGear"]);
                Assert.Equal(3L, h.App.SystemVariables.GetSystemVariable("Test::Gear").Value);
            }
        }

        [Fact]
        public void FindPrevious_FindsTheEarlierMatch()
        {
            using (var h = WithSymbols("Test::Gear", "Test::Speed"))
            {
                ((System.Windows.Forms.ToolStripComboBox)h.Field("mSearchToolStripComboBox")).Text = "Test::";
                ((System.Windows.Forms.ToolStripItem)h.Field("FindNextToolStripButton")).PerformClick();
                // Both names contain Test::. The first find lands on Test::Speed, and find
                // previous must go back to the earlier Test::Gear.
                Assert.Equal("Test::Speed", h.Tree.FocusedNode.GetDisplayText("Name"));
                ((System.Windows.Forms.ToolStripItem)h.Field("FindPrevToolStripButton")).PerformClick();
                Assert.Equal("Test::Gear", h.Tree.FocusedNode.GetDisplayText("Name"));
            }
        }

        [Fact]
        public void AppendList_KeepsEntries()
        {
            string file = Path.Combine(Path.GetTempPath(), "sv020-" + Guid.NewGuid().ToString("N") + ".csv");
            // The file has two lines, the second of which names SysVar::Test::Speed with the value
            // 2.5.
            File.WriteAllText(file, "0,1,Added,[%C]-[%C]\n0,1,SysVar::Test::Speed,2.5,[%C]-[%C]\n");
            using (var h = WithSymbols("Test::Gear"))
            {
                string error = null;
                // Appending keeps the existing Test::Gear row and adds Test::Speed with the value
                // from the file.
                Assert.True(h.Controller.AppendStartValueList(file, ref error), error);
                h.Call("RefreshData");
                Assert.NotNull(h.Node("Test::Gear"));
                Assert.Equal("2.5", h.Node("Test::Speed").GetDisplayText("PhysValue"));
            }
        }

        [Fact]
        public void DragAndDrop_MovesRow()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                h.Select(h.Node("Engine::EngineData::EngineSpeed"));
                // The drop is simulated by setting the control's non-public mMouseDownInTree field
                // to true and the tree's DragTargetNode to Test::Gear before the drop handler
                // runs.
                h.Control.GetType().GetField("mMouseDownInTree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(h.Control, true);
                ((JaldaNex.StartValues.GUI.DragDropTreeList)h.Tree).DragTargetNode = h.Node("Test::Gear");
                var move = System.Windows.Forms.DragDropEffects.Move;
                // The DragEventArgs pass Move as both the allowed and the chosen effect, with no
                // key state and position (0, 0).
                h.Call("mTreeList_DragDrop", h.Tree, new System.Windows.Forms.DragEventArgs(new System.Windows.Forms.DataObject(), 0, 0, 0, move, move));
                var rows = h.Rows().Select(r => r.Trim()).ToList();
                // After the move EngineSpeed must sit above the target row. The joined row list is
                // the failure message.
                Assert.True(rows.IndexOf("Engine::EngineData::EngineSpeed") < rows.IndexOf("Test::Gear"), string.Join("|", rows));
            }
        }

        [Fact]
        public void FocusedNameCell_OpensItsEditorOnTheMouseUp_NotWhenADragStarted()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Select(h.Node("Test::Gear"));
                var name = h.Tree.Columns.ColumnByFieldName("Name");
                h.Tree.FocusedColumn = name;
                System.Drawing.Rectangle row = h.Node("Test::Gear").TreeNode.Bounds;
                int y = row.Y + row.Height / 2;
                // The row is scanned pixel by pixel until the hit test reports the Name column,
                // and 5 is added to land inside it. For example, a column starting at x 120 gives
                // x 125.
                int x = Enumerable.Range(row.X, row.Width).First(i => h.Tree.CalcHitInfo(new System.Drawing.Point(i, y)).Column == name) + 5;

                // A press on the focused Name cell does not open the editor at once.
                Mouse(h, "OnMouseDown", x, y);
                Assert.Null(h.Tree.ActiveEditor);
                // The pointer moves 20 pixels down before release, which counts as a drag start,
                // so no editor opens.
                Mouse(h, "OnMouseMove", x, y + 20);
                Mouse(h, "OnMouseUp", x, y + 20);
                Assert.Null(h.Tree.ActiveEditor);

                // A press and release at the same point opens the editor on the mouse up.
                Mouse(h, "OnMouseDown", x, y);
                Mouse(h, "OnMouseUp", x, y);
                Assert.NotNull(h.Tree.ActiveEditor);
            }
        }

        [Fact]
        public void NewLine_ClickedTwiceRightOfItsTexts_EditsItsNameAndTakesTheSymbol()
        {
            using (var h = new Harness())
            {
                // The point is 20 pixels right of the empty line's text bounds and mid-height, so
                // the clicks hit the row but none of its texts.
                System.Drawing.Rectangle row = h.Tree.Nodes[0].Nodes[0].TreeNode.Bounds;
                int x = row.Right + 20;
                int y = row.Y + row.Height / 2;

                // Two press/release pairs are sent. The editor is expected after the second pair.
                Mouse(h, "OnMouseDown", x, y);
                Mouse(h, "OnMouseUp", x, y);
                Mouse(h, "OnMouseDown", x, y);
                Mouse(h, "OnMouseUp", x, y);
                Assert.NotNull(h.Tree.ActiveEditor);
                h.Tree.ActiveEditor.Text = "Test::Gear";
                h.Tree.CloseEditor();

                // Typing a symbol into the empty line turns it into that row, and a new empty line
                // follows it.
                Assert.Equal(new[] { "General1", "  Test::Gear", "  " }, h.Rows());
            }
        }

        [Fact]
        public void NewLine_TypedSignalAndEnvVar_ShowTheirValues_WrittenAtMeasurementStartAndExported()
        {
            string file = Path.Combine(Path.GetTempPath(), "sv020-" + Guid.NewGuid().ToString("N") + ".csv");
            using (var h = new Harness())
            {
                foreach (string typed in new[] { "Engine::EngineData::EngineSpeed", "EnvGear" })
                {
                    // LastNode is the empty line each time, including the one added after the
                    // first symbol.
                    System.Drawing.Rectangle row = h.Tree.Nodes[0].LastNode.TreeNode.Bounds;
                    Mouse(h, "OnMouseDown", row.Right + 20, row.Y + row.Height / 2);
                    Mouse(h, "OnMouseUp", row.Right + 20, row.Y + row.Height / 2);
                    Mouse(h, "OnMouseDown", row.Right + 20, row.Y + row.Height / 2);
                    Mouse(h, "OnMouseUp", row.Right + 20, row.Y + row.Height / 2);
                    // The short name EnvGear is resolved to Engine::EnvGear, since the row is
                    // found later under that full name.
                    h.Tree.ActiveEditor.Text = typed;
                    h.Tree.CloseEditor();
                }
                // The typed signal takes its unit rpm, and the env var shows its initial physical
                // value 2.
                Assert.Equal("rpm", h.Node("Engine::EngineData::EngineSpeed").GetDisplayText("Unit"));
                Assert.Equal("2", h.Node("Engine::EnvGear").GetDisplayText("PhysValue"));
                h.Node("Engine::EngineData::EngineSpeed").SetValue("PhysValue", "100");
                h.Node("Engine::EnvGear").SetValue("PhysValue", "4");
                h.Idle();
                h.App.StartValuesManager.MeasurementStart();
                // Physical 100 becomes raw 400, matching the factor of 4 seen above. The env var
                // is written as 4.
                Assert.Equal(400u, h.App.SignalValues["Engine::EngineData::EngineSpeed"]);
                Assert.Equal(4, h.App.EnvVarValues["Engine::EnvGear"]);
                string error = null;
                Assert.True(h.Controller.ExportStartValueList(file, ref error), error);
                // The export writes the env row with its EnvVar:: prefix.
                Assert.Contains("EnvVar::Engine::EnvGear", File.ReadAllText(file));
            }
        }

        [Fact]
        public void OneClickOnTheActiveCellOfAnotherRow_SwitchesItsValue()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                h.Select(h.Node("Test::Gear"));
                var active = h.Tree.Columns.ColumnByFieldName("Active");
                System.Drawing.Rectangle row = h.Node("Engine::EngineData::EngineSpeed").TreeNode.Bounds;
                int y = row.Y + row.Height / 2;
                // The hit test finds the Active column in EngineSpeed's row, and 2 pixels are
                // added to get inside that column.
                int x = Enumerable.Range(row.X, row.Width).First(i => h.Tree.CalcHitInfo(new System.Drawing.Point(i, y)).Column == active) + 2;
                string gear = h.Node("Test::Gear").GetDisplayText("Active");
                string speed = h.Node("Engine::EngineData::EngineSpeed").GetDisplayText("Active");

                Mouse(h, "OnMouseDown", x, y);
                Mouse(h, "OnMouseUp", x, y);
                // CloseEditor commits the toggled cell before the displayed texts are compared.
                h.Tree.CloseEditor();

                // One click in another row's Active cell flips that row's value and leaves the
                // selected Gear row as it was.
                Assert.NotEqual(speed, h.Node("Engine::EngineData::EngineSpeed").GetDisplayText("Active"));
                Assert.Equal(gear, h.Node("Test::Gear").GetDisplayText("Active"));
            }
        }

        [Fact]
        public void ValueTypedAfterAClickOnTheFocusedRowOfASelection_GoesIntoEverySelectedRow()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                // WithSymbols leaves both inserted rows selected.
                Assert.Equal(2, h.Tree.Selection.Count);
                var value = h.Tree.Columns.ColumnByFieldName("PhysValue");
                h.Tree.FocusedColumn = value;
                System.Drawing.Rectangle row = h.Tree.FocusedNode.TreeNode.Bounds;
                int y = row.Y + row.Height / 2;
                int x = Enumerable.Range(row.X, row.Width).First(i => h.Tree.CalcHitInfo(new System.Drawing.Point(i, y)).Column == value) + 5;

                // The click goes to the PhysValue cell of the focused row. The value typed into
                // the editor then reaches every selected row, not only the focused one.
                Mouse(h, "OnMouseDown", x, y);
                Mouse(h, "OnMouseUp", x, y);
                h.Tree.ActiveEditor.Text = "3";
                h.Tree.CloseEditor();
                h.Idle();

                Assert.Equal("3", h.Node("Test::Gear").GetDisplayText("PhysValue"));
                Assert.Equal("3", h.Node("Engine::EngineData::EngineSpeed").GetDisplayText("PhysValue"));
            }
        }

        [Fact]
        public void ResetStartValuesToInitial_RowShowsTheResetValue()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Node("Test::Gear").SetValue("PhysValue", "3");
                h.Idle();
                h.Select(h.Node("Test::Gear"));
                h.Click("initialValuesToolStripMenuItem_Click");
                Assert.Equal("1", h.Node("Test::Gear").GetDisplayText("PhysValue"));
                // The row's node text joins the name and the reset value, separated by three
                // spaces.
                Assert.Contains("Test::Gear   1   ", h.Node("Test::Gear").TreeNode.Text);
            }
        }

        [Fact]
        public void ValueTypedOnTheFocusedCellWithNoEditorOpen_ThenReturn_IsTheNewValue()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Select(h.Node("Test::Gear"));
                h.Tree.FocusedColumn = h.Tree.Columns.ColumnByFieldName("PhysValue");

                // A key down and key press of 5 open the editor with 5 already entered.
                Reflect.Call(h.Tree, "OnKeyDown", new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.D5));
                Reflect.Call(h.Tree, "OnKeyPress", new System.Windows.Forms.KeyPressEventArgs('5'));
                System.Windows.Forms.TextBox box = ((DevExpress.XtraEditors.TextEdit)h.Tree.ActiveEditor).MaskBox;
                // The 8 is inserted at the caret after the 5, so Enter commits 58.
                box.SelectedText = "8";
                Reflect.Call(box, "ProcessDialogKey", System.Windows.Forms.Keys.Enter);
                h.Idle();

                Assert.Equal("58", h.Node("Test::Gear").GetDisplayText("PhysValue"));
            }
        }

        [Fact]
        public void ValueTypedThenTab_KeepsTheValue_TheNextKeyGoesToTheNextCell()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Select(h.Node("Test::Gear"));
                h.Tree.FocusedColumn = h.Tree.Columns.ColumnByFieldName("PhysValue");

                Reflect.Call(h.Tree, "OnKeyDown", new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.D3));
                Reflect.Call(h.Tree, "OnKeyPress", new System.Windows.Forms.KeyPressEventArgs('3'));
                System.Windows.Forms.TextBox box = ((DevExpress.XtraEditors.TextEdit)h.Tree.ActiveEditor).MaskBox;
                box.SelectedText = "7";
                // Tab closes the editor and keeps 37, so the editor must be null afterwards.
                Reflect.Call(box, "ProcessDialogKey", System.Windows.Forms.Keys.Tab);
                Assert.Null(h.Tree.ActiveEditor);
                // the tree uses the Tab key: the next key goes to the next cell
                Reflect.Call(h.Tree, "OnKeyPress", new System.Windows.Forms.KeyPressEventArgs('9'));
                // The 9 and the Enter go to the tree with no editor open. The value stays 37, so
                // the 9 did not reach this cell.
                Reflect.Call(h.Tree, "ProcessDialogKey", System.Windows.Forms.Keys.Enter);
                h.Idle();

                Assert.Equal("37", h.Node("Test::Gear").GetDisplayText("PhysValue"));
            }
        }

        private static void Mouse(Harness h, string handler, int x, int y)
        {
            // Sends a single left-button event with no wheel delta at (x, y) to the named tree
            // handler.
            Reflect.Call(h.Tree, handler, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void InsertedVariables_AreAllDrawnSelected()
        {
            using (var h = WithSymbols("Test::Speed", "Test::Gear", "Test::Label"))
            {
                // All three inserted variables are selected.
                Assert.Equal(3, h.Tree.Selection.Count);
                using (var image = new System.Drawing.Bitmap(h.Tree.Width, h.Tree.Height))
                {
                    h.Tree.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
                    // Each selected row except the focused one is checked, one pixel inside its
                    // top-left corner, for the system highlight color.
                    foreach (var node in h.Tree.Selection.Where(n => n != h.Tree.FocusedNode))
                    {
                        System.Drawing.Rectangle row = node.TreeNode.Bounds;
                        Assert.Equal(System.Drawing.SystemColors.Highlight.ToArgb(), image.GetPixel(row.X + 1, row.Y + 1).ToArgb());
                    }
                }
            }
        }

        [Fact]
        public void InsertGroupWithSymbols_KeepsEveryRowInReach()
        {
            using (var h = WithSymbols("Test::Speed", "Test::Gear", "Test::Label"))
            {
                // Grouping the selection gives a second General row. TopVisibleNodeIndex 0 means
                // the tree shows the list from its first row.
                h.Click("insertGroupWithSymbolsToolStripMenuItem_Click");
                Assert.Equal(2, h.Rows().Count(r => r.StartsWith("General")));
                Assert.Equal(0, h.Tree.TopVisibleNodeIndex);
            }
        }

        [Fact]
        public void CsvFileDrop_Appends()
        {
            // The file name ends in .svc, and the file content has the same two-line form as the
            // appended CSV.
            string file = Path.Combine(Path.GetTempPath(), "sv020-" + Guid.NewGuid().ToString("N") + ".svc");
            File.WriteAllText(file, "0,1,Dropped,[%C]-[%C]\n0,1,SysVar::Test::Speed,2.5,[%C]-[%C]\n");
            using (var h = WithSymbols("Test::Gear"))
            {
                // The handler takes the dropped file list from the menu item's Tag, so the
                // FileDrop data is stored there before the click.
                var data = new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.FileDrop, new[] { file });
                ((System.Windows.Forms.ToolStripMenuItem)h.Field("mToolStripMenuItemFileDropAppend")).Tag = data;
                h.Click("mToolStripMenuItemFileDropAppend_Click");
                Assert.NotNull(h.Node("Test::Gear"));
                Assert.NotNull(h.Node("Test::Speed"));
            }
        }

        [Fact]
        public void ArrayVariableOfTheDefinitionFile_EditedInTheArrayEditorOfItsValueCell_TheValueReachesTheList()
        {
            using (var h = WithSymbols("Test::Levels", "Test::Factors"))
            {
                h.Select(h.Node("Test::Levels"));
                h.Tree.FocusedColumn = h.Tree.Columns.ColumnByFieldName("PhysValue");
                h.Tree.ShowEditor();
                // The value cell of an array variable opens an IntegerArrayEdit.
                var editor = Assert.IsType<Vector.Common.DevExpress.IntegerArrayEdit>(h.Tree.ActiveEditor);

                // the button opens the array editor: element 1 gets 30, then OK
                Dialogs.OnDialog<Vector.Common.DevExpress.ArrayEditorForm>(form =>
                {
                    Reflect.Get<System.ComponentModel.BindingList<Vector.Common.DevExpress.ArrayElement>>(form, "mList")[1].Value = "30";
                    Reflect.Get<System.Windows.Forms.Button>(form, "mOKButton").PerformClick();
                });
                // The dialog callback is registered before the click, because the array editor
                // form opens during that click.
                editor.PerformClick(editor.Properties.Buttons[0]);

                // Only element 1 of Levels becomes 30, while elements 5 and 7 stay. The other
                // array row, Factors, keeps 0.5;1.5.
                Assert.Equal("5;30;7", h.Node("Test::Levels").GetDisplayText("PhysValue"));
                Assert.Equal("0.5;1.5", h.Node("Test::Factors").GetDisplayText("PhysValue"));
            }
        }

        [Fact]
        public void ArrayEditor_EditsElements()
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // The ArrayEditValue is built through its non-public constructor with true and the
            // text 1;2;3.
            var value = (Vector.Common.DevExpress.ArrayEditValue)Activator.CreateInstance(typeof(Vector.Common.DevExpress.ArrayEditValue), flags, null, new object[] { true, "1;2;3" }, null);
            using (var form = new Vector.Common.DevExpress.ArrayEditorForm { Array = value })
            {
                form.Show();
                var list = (System.ComponentModel.BindingList<Vector.Common.DevExpress.ArrayElement>)typeof(Vector.Common.DevExpress.ArrayEditorForm).GetField("mList", flags).GetValue(form);
                // The form lists one element for each semicolon-separated value, indexed as [0],
                // [1] and [2].
                Assert.Equal(new[] { "[0]", "[1]", "[2]" }, list.Select(e => e.Index).ToArray());
                list[1].Value = "7";
                // Invoking the OK handler writes the edited list back into the value, so element 1
                // reads 7.
                typeof(Vector.Common.DevExpress.ArrayEditorForm).GetMethod("mOKButton_Click", flags).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Equal(new[] { "1", "7", "3" }, (string[])typeof(Vector.Common.DevExpress.ArrayEditValue).GetProperty("StringAsArray", flags).GetValue(value));
            }
        }

        [Fact]
        public void ArrayEditor_NonNumberTypedIntoAnIntegerElement_IsMarkedWithTheDataType()
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var value = (Vector.Common.DevExpress.ArrayEditValue)Activator.CreateInstance(typeof(Vector.Common.DevExpress.ArrayEditValue), flags, null, new object[] { true, "5;6;7" }, null);
            using (var form = new Vector.Common.DevExpress.ArrayEditorForm { Array = value })
            {
                form.Show();
                // element 0's value has the focus: "x" typed there and the editor closed
                var view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "mGridView");
                view.ShowEditor();
                view.ActiveEditor.Text = "x";
                view.CloseEditor();

                // The non-number x is rejected with an error text naming the element's data type,
                // Integer (32 Bit signed).
                Assert.Equal("Value Integer (32 Bit signed) is out of value range.", view.DataController.GetErrorText(0, "Value"));
            }
        }

        [Fact]
        public void ArrayEditor_ValueTypedIntoOneOfSeveralSelectedCells_GoesToEachOfTheirRows()
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var value = (Vector.Common.DevExpress.ArrayEditValue)Activator.CreateInstance(typeof(Vector.Common.DevExpress.ArrayEditValue), flags, null, new object[] { true, "1;2;3;4" }, null);
            using (var form = new Vector.Common.DevExpress.ArrayEditorForm { Array = value })
            {
                form.Show();
                var grid = Reflect.Get<DevExpress.XtraGrid.GridControl>(form, "mGridControl");
                // Maps a row to a left click at the center of that row's cell in column index 1.
                // For example, a cell at x 100 with width 80 gives x 140.
                Func<int, System.Windows.Forms.MouseEventArgs> at = row =>
                {
                    System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, row, false);
                    return new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                };

                // the values of elements 2 to 0 selected by a drag (element 0's value has the focus: a press there opens its editor), then a
                // click on the focused one and 9 typed
                Reflect.Call(grid, "OnMouseDown", at(2));
                // Dragging from element 2 to element 0 selects three value cells. The second press
                // on element 2 is the click on the focused cell that opens the editor.
                Reflect.Call(grid, "OnMouseMove", at(0));
                Reflect.Call(grid, "OnMouseUp", at(0));
                Reflect.Call(grid, "OnMouseDown", at(2));
                Reflect.Call(grid, "OnMouseUp", at(2));
                var view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "mGridView");
                view.ActiveEditor.Text = "9";
                view.CloseEditor();

                var list = (System.ComponentModel.BindingList<Vector.Common.DevExpress.ArrayElement>)typeof(Vector.Common.DevExpress.ArrayEditorForm).GetField("mList", flags).GetValue(form);
                // The 9 reaches elements 0 to 2, while element 3 keeps its 4.
                Assert.Equal(new[] { "9", "9", "9", "4" }, list.Select(e => e.Value).ToArray());
            }
        }

        [Fact]
        public void UpdateStartValues_OfAllValues_TakesTheActiveOnesToo()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 6L;
                // Passing false also copies the current 6 into the row.
                h.Controller.UpdateStartValues(string.Empty, false);
                Assert.Equal("6", h.Node("Test::Gear").GetDisplayText("PhysValue"));
            }
        }

        [Fact]
        public void FindPrevious_SearchesACollapsedGroup()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                // The new group's first child is selected so that Test::Speed goes into the second
                // group, and the first group holding Gear is then collapsed.
                h.Click("addEmptyGroupToolStripMenuItem_Click");
                h.Select(h.Tree.Nodes[1].Nodes[0]);
                h.InsertSymbols("Test::Speed");
                h.Tree.Nodes[0].Expanded = false;
                h.Select(h.Node("Test::Speed"));
                var search = (JaldaNex.StartValues.GUI.TreeListSearchHelper)h.Field("mSearchHelper");
                search.SearchText = "Gear";
                // The search starts from Test::Speed, returns true and finds Test::Gear inside the
                // collapsed first group above it.
                Assert.True(search.PerformSearch(false));
                Assert.Equal("Test::Gear", search.CurrentSearchNode.GetDisplayText("Name"));
            }
        }

        [Fact]
        public void Paste_IntoTheListTheHostEmptied_PutsTheEntryIntoANewGroup()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Select(h.Node("Test::Gear"));
                h.Click("copyToolStripMenuItem_Click");
                string error = null;
                // The copy is made first. The host then deletes the whole list and the tree is
                // refreshed, so the paste finds no group to go into.
                Assert.True(h.Controller.DeleteStartValueList(ref error), error);
                h.Call("RefreshData");
                h.Click("pasteToolStripMenuItem_Click");
                // Level 1 means the pasted row sits under a group, which the paste created.
                Assert.Equal(1, h.Node("Test::Gear").Level);
            }
        }

        [Fact]
        public void DragAndDropCopy_KeepsTheComment()
        {
            using (var h = WithSymbols("Test::Gear", "Test::Speed"))
            {
                h.Node("Test::Gear").SetValue("Comment", "first gear");
                h.Select(h.Node("Test::Gear"));
                // The same simulated drag as in the move test is used, but with Copy as the effect
                // and Test::Speed as the drop target.
                h.Control.GetType().GetField("mMouseDownInTree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(h.Control, true);
                ((JaldaNex.StartValues.GUI.DragDropTreeList)h.Tree).DragTargetNode = h.Node("Test::Speed");
                var copy = System.Windows.Forms.DragDropEffects.Copy;
                h.Call("mTreeList_DragDrop", h.Tree, new System.Windows.Forms.DragEventArgs(new System.Windows.Forms.DataObject(), 0, 0, 0, copy, copy));
                // Rows("Comment") reads the comment column, and both the original and the copied
                // row carry first gear.
                Assert.Equal(2, h.Rows("Comment").Count(r => r.Trim() == "first gear"));
            }
        }

        [Fact]
        public void SaveAndLoad_KeepsTheColumnWidthTheUserSet()
        {
            var stream = new MemoryStream();
            using (var h = new Harness())
            {
                // The width 211 set on the column must come back after the save/load round trip.
                h.Tree.Columns.ColumnByFieldName("PhysValue").Width = 211;
                ((HostStart.Afdx006.AfdxConfiguration)h.App.Configuration).Commit();
                ConfigurationSerializer.Save(h.Controller, stream);
            }
            stream.Position = 0;
            var loaded = (StartValuesController)ConfigurationSerializer.Load(stream);
            using (var h = new Harness(loaded))
            {
                Assert.Equal(211, h.Tree.Columns.ColumnByFieldName("PhysValue").Width);
            }
        }

        [Fact]
        public void RowSwitchedToAVariableOfAnotherType_TakesAValueOfThatType()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Select(h.Node("Test::Gear"));
                h.Tree.FocusedColumn = h.Tree.Columns.ColumnByFieldName("Name");
                h.Tree.ShowEditor();
                // Renaming the row in the Name column switches it from Test::Gear to the variable
                // Test::Speed.
                h.Tree.ActiveEditor.Text = "Test::Speed";
                h.Tree.CloseEditor();
                h.Idle();

                h.Node("Test::Speed").SetValue("PhysValue", "2.5");
                h.Idle();
                h.App.StartValuesManager.MeasurementStart();
                // The 2.5 reaches the variable as the floating-point value 2.5, while Gear's
                // values are written as long in the tests above.
                Assert.Equal(2.5, h.App.SystemVariables.GetSystemVariable("Test::Speed").Value);
            }
        }
    }
}
