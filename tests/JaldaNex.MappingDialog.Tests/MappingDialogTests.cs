/*
 * Drives the mapping dialog through its view models and grid views. Relations, groups, files,
 * validation and key and mouse handling are all reached this way. Each test opens a DialogFixture
 * in a using block, so its dialog is disposed at the end. AddRelation builds most of the data the
 * tests need. Private controls and fields are reached by name through Reflect, so renaming them
 * breaks these tests. Modal dialogs are answered by actions handed to Dialogs.OnDialog before the
 * step that opens them. Files go to fixed names in the temp folder, and the culture test restores
 * the thread culture it changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using JaldaNex.MappingDialog.GUI;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.MappingDialog.Interfaces;
using Vector.ValidationFramework;
using JaldaNex.MappingDialog.ViewModel;
using JaldaNex.MappingDialog.ViewModel.Helpers;
using JaldaNex.MappingDialog.Views;
using Vector.SymbolSelection.Controls;
using Xunit;

namespace JaldaNex.MappingDialog.Tests
{
    public class MappingDialogTests
    {
        private static MappingRelationsView RelationsView(DialogFixture fixture)
        {
            // Both hops read private fields by name: mMappingControl on the dialog, then
            // mMappingRelationsView on that control.
            return Reflect.Get<MappingRelationsView>(Reflect.Get<MappingControl>(fixture.Dialog, "mMappingControl"), "mMappingRelationsView");
        }

        /// <summary>
        /// Adds a relation by row and fills its source and destination by the picker's symbols.
        /// </summary>
        private static MappingRelationViewModel AddRelation(DialogFixture fixture, string source, string destination)
        {
            // Focuses a logical group first, since the new relation is added to the group that has
            // the focus.
            LogicalGroupViewModel group = fixture.FocusLogicalGroup();
            MappingRelationsView view = RelationsView(fixture);
            GridColumn sourceColumn = Reflect.Get<GridColumn>(view, "mColSourceName");
            GridColumn destColumn = Reflect.Get<GridColumn>(view, "mColDestName");
            // the grid's new item row
            group.AddNewMappingRelationCommand.Execute(null);
            // Last() takes the relation just added, so this relies on new relations going to the
            // end of the group's list.
            MappingRelationViewModel relation = group.MappingRelationsViewModelList.Last();
            // The symbol list, the relation and the grid column travel as one object array. The
            // column decides whether the symbol fills the source or the destination, as the
            // EndsWith asserts of the first test check.
            fixture.Mappings.AssignSymbolCommand.Execute(new object[] { new List<SymbolSelectionItem> { fixture.Variable(source) }, relation, sourceColumn });
            fixture.Mappings.AssignSymbolCommand.Execute(new object[] { new List<SymbolSelectionItem> { fixture.Variable(destination) }, relation, destColumn });
            return relation;
        }

        [Fact]
        public void RelationsAreAddedFilledAndDeleted()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                MappingRelationViewModel relation = AddRelation(fixture, "Speed", "SpeedDisplay");
                LogicalGroupViewModel group = fixture.FocusLogicalGroup();

                // EndsWith is used because the full names carry a prefix before the variable name.
                Assert.EndsWith("Speed", relation.Model.SourceSsi.FullName);
                Assert.EndsWith("SpeedDisplay", relation.Model.DestSsi.FullName);
                Assert.True(fixture.Dialog.IsModified);

                // The command takes the group and the relations to delete as one tuple; the cast
                // gives the tuple the IList element type.
                fixture.Mappings.DeleteMappingRelationsCommand.Execute(Tuple.Create(group, (IList<MappingRelationViewModel>)new List<MappingRelationViewModel> { relation }));
                Assert.Empty(group.MappingRelationsViewModelList);
            }
        }

        [Fact]
        public void RelationsAreCopiedPastedAndDeactivated()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                MappingRelationViewModel relation = AddRelation(fixture, "Gear", "GearDisplay");
                LogicalGroupViewModel group = fixture.FocusLogicalGroup();
                List<MappingRelationViewModel> selection = new List<MappingRelationViewModel> { relation };

                fixture.Mappings.CopyMappingRelationCommand.Execute(selection);
                // A null relation and a null column paste into the group as a whole; a count of 2
                // shows the copy went in beside the original.
                fixture.Mappings.PasteCommand.Execute(Tuple.Create(group, (MappingRelationViewModel)null, (GridColumn)null));
                Assert.Equal(2, group.MappingRelationsViewModelList.Count);

                // the grid hands each command its own selection list (the paste empties the copied one)
                selection = new List<MappingRelationViewModel> { relation };
                fixture.Mappings.DeactivateCommand.Execute(selection);
                Assert.False(relation.Model.Active);
                // The same list serves both commands, so Activate must undo exactly what
                // Deactivate did.
                fixture.Mappings.ActivateCommand.Execute(selection);
                Assert.True(relation.Model.Active);
            }
        }

        [Fact]
        public void FormulaAssistantStoresFactorAndOffsetOfTwoSamplingPoints()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                MappingRelationViewModel relation = AddRelation(fixture, "Speed", "SpeedDisplay");
                // The dialog works on relation.Model itself. StoreValues writes factor and offset
                // into it, and the asserts read them after the dialog is disposed.
                using (FormulaDialog dialog = new FormulaDialog(relation.Model))
                {
                    dialog.Show();
                    // Pumps the message queue once, so the shown dialog has its controls before
                    // their text is set.
                    Application.DoEvents();
                    // The points (0, 10) and (1, 12) lie on the line with factor (12 - 10) / (1 -
                    // 0) = 2 and offset 10 - 2 × 0 = 10. These are the values asserted below to
                    // six decimal places.
                    Find<TextBox>(dialog, "mTextBoxPoint1Source").Text = "0";
                    Find<TextBox>(dialog, "mTextBoxPoint1Destination").Text = "10";
                    Find<TextBox>(dialog, "mTextBoxPoint2Source").Text = "1";
                    Find<TextBox>(dialog, "mTextBoxPoint2Destination").Text = "12";
                    dialog.StoreValues();
                }
                Assert.Equal(2, relation.Model.Factor, 6);
                Assert.Equal(10, relation.Model.Offset, 6);
            }
        }

        [Fact]
        public void GroupsAreAddedAndRemoved()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                int logicalGroups = fixture.Groups.TreeListViewModelList.OfType<LogicalGroupViewModel>().Count();
                // The add command acts on the focused group, so the focus is set first and the
                // same group is passed as parameter.
                fixture.Groups.CurrentFocusedGroup = fixture.Groups.TreeListViewModelList.OfType<LogicalGroupViewModel>().First();
                fixture.Groups.AddNewLogicalGroupToRtGroupCommand.Execute(fixture.Groups.CurrentFocusedGroup);
                Assert.Equal(logicalGroups + 1, fixture.Groups.TreeListViewModelList.OfType<LogicalGroupViewModel>().Count());

                // Removes the last logical group in the tree list; the count must fall back to
                // where it started.
                LogicalGroupViewModel added = fixture.Groups.TreeListViewModelList.OfType<LogicalGroupViewModel>().Last();
                fixture.Groups.RemoveGroupCommand.Execute(added);
                Assert.Equal(logicalGroups, fixture.Groups.TreeListViewModelList.OfType<LogicalGroupViewModel>().Count());
            }
        }

        [Fact]
        public void SearchFocusesTheRowOfTheText()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                AddRelation(fixture, "Speed", "SpeedDisplay");
                AddRelation(fixture, "Gear", "GearDisplay");
                // Lets the grid process the queued changes, so both rows exist before the search.
                Application.DoEvents();
                MappingRelationsView view = RelationsView(fixture);
                GridView grid = Reflect.Get<GridView>(view, "mGridView");
                GridViewSearchHelper helper = Reflect.Get<GridViewSearchHelper>(view, "mSearchHelper");
                // The helper's search text and the tuple's text are the same string. Only the
                // second relation has GearDisplay as destination, so the search must land on it.
                helper.SearchText = "GearDisplay";

                fixture.Search.SearchCommand.Execute(Tuple.Create(helper, true, "GearDisplay"));

                // FocusedRowHandle is turned back into its view model to see which relation the
                // search focused.
                MappingRelationViewModel focused = (MappingRelationViewModel)grid.GetRow(grid.FocusedRowHandle);
                Assert.EndsWith("GearDisplay", focused.Model.DestSsi.FullName);
            }
        }

        [Fact]
        public void RelationsMovedByDragStaySelectedAndAreWhatDeleteRemoves()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                MappingRelationViewModel speed = AddRelation(fixture, "Speed", "SpeedDisplay");
                MappingRelationViewModel gear = AddRelation(fixture, "Gear", "GearDisplay");
                MappingRelationViewModel display = AddRelation(fixture, "SpeedDisplay", "Speed");
                LogicalGroupViewModel group = fixture.FocusLogicalGroup();
                MappingRelationsView view = RelationsView(fixture);
                GridView grid = Reflect.Get<GridView>(view, "mGridView");

                // the Gear and SpeedDisplay relations dropped on the first row (Speed): the part puts new row view models of them before it
                fixture.Mappings.MoveMappingRelationInternallyCommand.Execute(new object[] { new List<MappingRelationViewModel> { gear, display }, speed });
                // Compares models, not rows: the focused row holds a new view model wrapping
                // gear's model. Focus on gear shows the move left the first moved relation
                // focused.
                Assert.Same(gear.Model, ((MappingRelationViewModel)grid.GetRow(grid.FocusedRowHandle)).Model);

                // The view's own selection is read through its private GetSelectedItems and
                // deleted. Only speed survives, which shows the selection held exactly the two
                // moved rows.
                fixture.Mappings.DeleteMappingRelationsCommand.Execute(Tuple.Create(group, (IList<MappingRelationViewModel>)Reflect.Call(view, "GetSelectedItems")));
                // Equal checks the list against the original speed view model; speed was not
                // moved, so it is still the same instance.
                Assert.Equal(new[] { speed }, group.MappingRelationsViewModelList);
            }
        }

        [Fact]
        public void ValidationFindsARelationMappingASymbolOnItself()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                AddRelation(fixture, "Speed", "Speed");
                // The service lives in the dialog's private mValidationService field.
                IValidationService service = Reflect.Get<IValidationService>(fixture.Dialog, "mValidationService");

                // A full-depth validation runs the rules over the whole model. A relation whose
                // source and destination are the same symbol must then make the service invalid.
                service.Validate(ValidationDisplayDepth.Full, true);

                Assert.False(service.IsValid);
            }
        }

        [Fact]
        public void MappingsAreExportedAndImportedThroughTheHostCalls()
        {
            // A fixed name in the temp folder. The second fixture reads the file the first wrote,
            // so the two using blocks must run in this order.
            string file = Path.Combine(Path.GetTempPath(), "Mapping015Test.vmap");
            using (DialogFixture fixture = new DialogFixture())
            {
                AddRelation(fixture, "Gear", "GearDisplay");
                string error = string.Empty;
                // The error text filled through ref becomes the failure message if saving fails.
                Assert.True(fixture.Dialog.SaveMappingFile(file, ref error), error);
            }
            using (DialogFixture fixture = new DialogFixture())
            {
                string error = string.Empty;
                Assert.True(fixture.Dialog.LoadMappingFile(file, ref error), error);
                // Flattens groups, their logical groups and their relations into one list; exactly
                // one relation must come back.
                var relations = fixture.Dialog.GetMappingGroups().SelectMany(g => g.LogicalGroupModelList).SelectMany(l => l.MappingRelationModelList).ToList();
                Assert.Single(relations);
                Assert.EndsWith("GearDisplay", relations[0].DestSsi.FullName);
            }
        }

        [Theory]
        [InlineData("de-DE", "en-US")]
        [InlineData("en-US", "de-DE")]
        [InlineData("de-DE", "de-DE")]
        public void AFractionalFactorLoadsBackUnderAnotherCulture(string saveCulture, string loadCulture)
        {
            string file = Path.Combine(Path.GetTempPath(), "Mapping015Culture.vmap");
            // The thread culture is kept so the finally block can restore it; otherwise later
            // tests on this thread would parse numbers under the culture set here.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // The cases save under one culture and load under another, crossing decimal point
                // and decimal comma both ways. The third case keeps de-DE for both.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(saveCulture);
                using (DialogFixture fixture = new DialogFixture())
                {
                    // 1.5 has a fractional part, so the decimal separator written to the file
                    // matters.
                    AddRelation(fixture, "Speed", "SpeedDisplay").Model.Factor = 1.5;
                    string error = string.Empty;
                    Assert.True(fixture.Dialog.SaveMappingFile(file, ref error), error);
                }
                // a file that an earlier version wrote with the decimal comma of the culture
                if (saveCulture == loadCulture)
                {
                    // Only the quoted value is swapped, so other text in the file stays as
                    // written.
                    File.WriteAllText(file, File.ReadAllText(file).Replace("\"1.5\"", "\"1,5\""));
                }
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(loadCulture);
                using (DialogFixture fixture = new DialogFixture())
                {
                    string error = string.Empty;
                    Assert.True(fixture.Dialog.LoadMappingFile(file, ref error), error);
                    // Single() also fails if the file comes back with more or fewer than one
                    // relation.
                    Assert.Equal(1.5, fixture.Dialog.GetMappingGroups().SelectMany(g => g.LogicalGroupModelList).SelectMany(l => l.MappingRelationModelList).Single().Factor);
                }
            }
            finally
            {
                // Restored even when an assert above throws.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AFailedExportOfTheGroupsIsReported()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                // The file goes into a subfolder the test never creates. Writing the export there
                // fails, and exactly one message must record the failure.
                fixture.DialogService.FileName = Path.Combine(Path.GetTempPath(), "Mapping015NoFolder", "groups.vmap");
                fixture.Groups.ExportMappingGroupsCommand.Execute(null);
                Assert.Single(fixture.DialogService.Messages);
            }
        }

        [Fact]
        public void ContextMenuOffersTheRelationCommands()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                // A logical group is focused first, the state in which the menu is built.
                fixture.FocusLogicalGroup();
                MappingRelationsViewContextMenu menu = Reflect.Get<MappingRelationsViewContextMenu>(RelationsView(fixture), "mContextMenu");
                // Build fills the menu without showing it; items are then found by their Text.
                menu.Build();
                Assert.Contains(menu.Menu.Items.OfType<ToolStripMenuItem>(), item => item.Text == "AddMappingRelation");
            }
        }

        [Fact]
        public void AVariableAddedByTheMenuOnTheNewRowsSourceCellFillsANewRelation()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                // Puts a DialogService on the fixture's application into the view model's private
                // field, so the symbol picker opens as a real dialog.
                Reflect.Set(fixture.Mappings, "mDialogService", new DialogService(fixture.App));
                LogicalGroupViewModel group = fixture.FocusLogicalGroup();
                MappingRelationsView view = RelationsView(fixture);
                DevExpress.XtraGrid.GridControl grid = Reflect.Get<DevExpress.XtraGrid.GridControl>(view, "mGridControl");
                // a right click on the source cell of the group's (new-item) row opens the grid's menu
                DataGridViewColumn source = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == Reflect.Get(view, "mColSourceName"));
                // With no rows the cell is Rectangle.Empty, which puts the click at (2, 2);
                // otherwise the click lands 2 px inside the first row's source cell.
                Rectangle cell = grid.RowCount > 0 ? grid.GetCellDisplayRectangle(source.Index, 0, false) : Rectangle.Empty;
                // Down then up, the order in which a click arrives; the protected handlers are
                // called by name with a right-button event.
                foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                {
                    Reflect.Call(grid, handler, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
                }
                // Handed the picker when it appears: the action selects the symbol ending in
                // ::Speed and presses the picker's accept button. It is set before the menu click
                // that opens the picker.
                Dialogs.OnDialog<SymbolSelectionDialog>(picker =>
                {
                    ListBox list = picker.Controls.OfType<ListBox>().Single();
                    list.SelectedItem = list.Items.Cast<SymbolSelectionItem>().First(item => item.FullName.EndsWith("::Speed"));
                    picker.AcceptButton.PerformClick();
                });
                // Clicking AddVariable opens the picker, which the action above answers. The
                // chosen symbol must become the source of the group's single relation.
                Reflect.Get<MappingRelationsViewContextMenu>(view, "mContextMenu").Menu.Items.OfType<ToolStripMenuItem>().First(item => item.Text == "AddVariable").PerformClick();

                Assert.EndsWith("::Speed", group.MappingRelationsViewModelList.Single().Model.SourceSsi.FullName);
            }
        }

        [Fact]
        public void AMouseClickOnOkAfterTheFormulaAssistantClosesTheDialogAsOk()
        {
            // show: false leaves the dialog hidden, so ShowDialog below shows it modally and the
            // registered action runs while it is up.
            using (DialogFixture fixture = new DialogFixture(show: false))
            {
                Reflect.Set(fixture.Dialog, "mDialogService", new DialogService(fixture.App));
                Button ok = Reflect.Get<Button>(fixture.Dialog, "mBtnOK");
                Dialogs.OnDialog<JaldaNex.MappingDialog.GUI.MappingDialog>(dialog =>
                {
                    // Every step here runs inside the modal dialog; ShowDialog returns only after
                    // the OK click closes it.
                    MappingRelationViewModel relation = AddRelation(fixture, "Speed", "SpeedDisplay");
                    GridView grid = Reflect.Get<GridView>(RelationsView(fixture), "mGridView");
                    grid.FocusedColumn = Reflect.Get<GridColumn>(RelationsView(fixture), "mColFactor");
                    grid.ShowEditor();
                    // The formula dialog is closed as soon as it appears, so the command below
                    // returns without a user.
                    Dialogs.OnDialog<FormulaDialog>(formula => formula.Close());
                    fixture.Mappings.ShowFormulaAssistantCommand.Execute(relation);
                    // the button down and up as the window system hands them to the button
                    foreach (int message in new[] { 0x0201, 0x0202 })
                    {
                        // wParam is 1 on the down message, marking the left button as held, and 0
                        // on the up. In lParam, / binds before << and << before |, so lParam holds
                        // y in the high 16 bits and x in the low ones. A 75 × 23 button gives 11
                        // << 16 | 37 = 720933, its centre.
                        Reflect.Call(ok, "WndProc", Message.Create(ok.Handle, message, (IntPtr)(message == 0x0201 ? 1 : 0), (IntPtr)(ok.Height / 2 << 16 | ok.Width / 2)));
                    }
                });
                // OK shows the click reached the button even after the formula assistant ran over
                // an open factor editor.
                Assert.Equal(DialogResult.OK, fixture.Dialog.ShowDialog());
            }
        }

        [Fact]
        public void AFactorStillBeingTypedIsTakenByAMouseClickOnOk()
        {
            using (DialogFixture fixture = new DialogFixture(show: false))
            {
                Button ok = Reflect.Get<Button>(fixture.Dialog, "mBtnOK");
                MappingRelationViewModel relation = null;
                Dialogs.OnDialog<JaldaNex.MappingDialog.GUI.MappingDialog>(dialog =>
                {
                    relation = AddRelation(fixture, "Speed", "SpeedDisplay");
                    GridView grid = Reflect.Get<GridView>(RelationsView(fixture), "mGridView");
                    grid.FocusedColumn = Reflect.Get<GridColumn>(RelationsView(fixture), "mColFactor");
                    grid.ShowEditor();
                    // The text sits uncommitted in the open editor; the OK click has to commit it
                    // before the dialog closes.
                    grid.ActiveEditor.Text = "2";
                    foreach (int message in new[] { 0x0201, 0x0202 })
                    {
                        Reflect.Call(ok, "WndProc", Message.Create(ok.Handle, message, (IntPtr)(message == 0x0201 ? 1 : 0), (IntPtr)(ok.Height / 2 << 16 | ok.Width / 2)));
                    }
                });
                Assert.Equal(DialogResult.OK, fixture.Dialog.ShowDialog());
                // Read after ShowDialog returns, through the relation captured by the action.
                Assert.Equal(2, relation.Model.Factor, 6);
            }
        }

        [Fact]
        public void AFactorThatIsNoNumberKeepsTheDialogOpenOnAMouseClickOnOkUntilEscape()
        {
            using (DialogFixture fixture = new DialogFixture(show: false))
            {
                Button ok = Reflect.Get<Button>(fixture.Dialog, "mBtnOK");
                MappingRelationViewModel relation = null;
                bool stayed = false;
                // Sends the same down and up pair to the OK button's window procedure as the tests
                // above.
                Action click = delegate
                {
                    foreach (int message in new[] { 0x0201, 0x0202 })
                    {
                        Reflect.Call(ok, "WndProc", Message.Create(ok.Handle, message, (IntPtr)(message == 0x0201 ? 1 : 0), (IntPtr)(ok.Height / 2 << 16 | ok.Width / 2)));
                    }
                };
                Dialogs.OnDialog<JaldaNex.MappingDialog.GUI.MappingDialog>(dialog =>
                {
                    relation = AddRelation(fixture, "Speed", "SpeedDisplay");
                    GridView grid = Reflect.Get<GridView>(RelationsView(fixture), "mGridView");
                    grid.FocusedColumn = Reflect.Get<GridColumn>(RelationsView(fixture), "mColFactor");
                    grid.ShowEditor();
                    grid.ActiveEditor.Text = "abc";
                    click();
                    // Read while the dialog is still up. No result yet and an editor still open
                    // show that the first click was refused.
                    stayed = dialog.DialogResult == DialogResult.None && grid.ActiveEditor != null;
                    // Escape on the editor's text box cancels the bad edit, after which the second
                    // click may close the dialog.
                    Reflect.Call(((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox, "ProcessDialogKey", Keys.Escape);
                    click();
                });
                Assert.Equal(DialogResult.OK, fixture.Dialog.ShowDialog());
                Assert.True(stayed);
                // The factor is still 1, the value it had before the edit, so "abc" never reached
                // the model.
                Assert.Equal(1, relation.Model.Factor, 6);
            }
        }

        [Fact]
        public void AFactorThatIsNoNumberIsMarkedByTheDialogOnEnter()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                MappingRelationViewModel relation = AddRelation(fixture, "Speed", "SpeedDisplay");
                GridView grid = Reflect.Get<GridView>(RelationsView(fixture), "mGridView");
                grid.FocusedColumn = Reflect.Get<GridColumn>(RelationsView(fixture), "mColFactor");
                grid.ShowEditor();
                grid.ActiveEditor.Text = "abc";
                // Enter through the grid's dialog-key path ends the edit; Refresh repaints the
                // grid so the cell's marking is drawn.
                Reflect.Call(grid.GridControl, "ProcessDialogKey", Keys.Enter);
                grid.GridControl.Refresh();

                // The validator is read from a field named GUIValidator on the mappings view
                // model; its collector must hold a format error.
                GUIValidator validator = Reflect.Get<GUIValidator>(fixture.Mappings, "GUIValidator");
                Assert.True(validator.ResultCollector.HasErrors((uint)ValidationErrorClass.FormatError));
                Assert.Equal(1, relation.Model.Factor, 6);
                // the editor left open over the marked cell is marked too and tells the part's error
                uint errorClass;
                TextBox box = ((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox;
                Assert.Equal(Color.MistyRose, box.BackColor);
                // The tooltip on the editor's box must be the same text the collector gives for
                // the Factor property of this model.
                Assert.Equal(validator.ResultCollector.GetAnyErrorText(relation.Model, "Factor", out errorClass), Reflect.Get<ToolTip>(validator.Grid, "mEditorToolTip").GetToolTip(box));
            }
        }

        [Fact]
        public void EscapeInAnOpenEditorCancelsTheEditAndLeavesTheDialogOpen()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                MappingRelationViewModel relation = AddRelation(fixture, "Speed", "SpeedDisplay");
                GridView grid = Reflect.Get<GridView>(RelationsView(fixture), "mGridView");
                grid.FocusedColumn = Reflect.Get<GridColumn>(RelationsView(fixture), "mColFactor");
                grid.ShowEditor();
                grid.ActiveEditor.Text = "3";
                // the key as the editor's box hands it on to its parents, the dialog last
                Reflect.Call(((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox, "ProcessDialogKey", Keys.Escape);

                // A null editor shows the edit was cancelled and closed. Factor 1 and DialogResult
                // None show the key neither committed the 3 nor closed the dialog.
                Assert.Null(grid.ActiveEditor);
                Assert.Equal(1, relation.Model.Factor, 6);
                Assert.Equal(DialogResult.None, fixture.Dialog.DialogResult);
            }
        }

        [Fact]
        public void AFactorTypedIntoTheFocusedCellKeepsEachKey()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                MappingRelationViewModel relation = AddRelation(fixture, "Speed", "SpeedDisplay");
                GridView grid = Reflect.Get<GridView>(RelationsView(fixture), "mGridView");
                grid.FocusedColumn = Reflect.Get<GridColumn>(RelationsView(fixture), "mColFactor");
                // each key comes down, then as its character: the first to the grid, which opens the editor, the next
                // to the editor's box, which puts it in place of its selection
                Reflect.Call(grid.GridControl, "OnKeyDown", new KeyEventArgs(Keys.D2));
                Reflect.Call(grid.GridControl, "OnKeyPress", new KeyPressEventArgs('2'));
                TextBox box = ((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox;
                // From here the keys go to the editor's box, which the first key's character
                // opened.
                Reflect.Call(box, "OnKeyDown", new KeyEventArgs(Keys.D5));
                // SelectedText takes the place of the character of the D5 press; with the caret
                // after the 2, the text becomes 25.
                box.SelectedText = "5";
                // Enter commits the editor's text; 25 shows neither key was lost.
                Reflect.Call(grid.GridControl, "ProcessDialogKey", Keys.Enter);

                Assert.Equal(25, relation.Model.Factor, 6);
            }
        }

        [Fact]
        public void AFactorTypedAndTabIsKeptAndTheFocusMovesToTheNextCellThatCanTakeIt()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                MappingRelationViewModel relation = AddRelation(fixture, "Speed", "SpeedDisplay");
                GridView grid = Reflect.Get<GridView>(RelationsView(fixture), "mGridView");
                grid.FocusedColumn = Reflect.Get<GridColumn>(RelationsView(fixture), "mColFactor");
                grid.ShowEditor();
                grid.ActiveEditor.Text = "25";
                // Tab through the box's dialog-key path commits the 25 and closes the editor
                // before the focus moves.
                Reflect.Call(((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox, "ProcessDialogKey", Keys.Tab);

                Assert.Null(grid.ActiveEditor);
                Assert.Equal(25, relation.Model.Factor, 6);
                // the multiplication sign and source type columns cannot take the focus
                Assert.Same(Reflect.Get<GridColumn>(RelationsView(fixture), "mColSourceName"), grid.FocusedColumn);
            }
        }

        [Fact]
        public void HelpShowsTheMappingTopic()
        {
            using (DialogFixture fixture = new DialogFixture())
            {
                // Goes through the helper's single instance; topic 211 must then appear among the
                // topics the fixture's application recorded.
                MappingHelper.GetInstance().ShowHelp(MappingHelper.HelpContext.Main);
                Assert.Contains(211u, fixture.App.HelpTopics);
            }
        }

        [Fact]
        public void TheLicenceVariantLocksEditing()
        {
            // With clearPex set false, adding a group must be disabled and loading a file must
            // fail.
            using (DialogFixture fixture = new DialogFixture(clearPex: false))
            {
                Assert.False(fixture.Groups.AddNewRtGroupCommand.CanExecute(null));
                string error = string.Empty;
                // GetTempFileName creates the file, so the path exists when the load is refused.
                Assert.False(fixture.Dialog.LoadMappingFile(Path.GetTempFileName(), ref error));
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls by name; Single throws when the name matches none or
            // several.
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
