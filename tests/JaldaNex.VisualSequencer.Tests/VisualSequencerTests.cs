/*
 * Runs the visual sequencer component for one sequence inside a shown form and drives it the way a
 * user would: filling step rows, opening cell editors, popup lists and configuration dialogs,
 * using the context menu and the toolbar, dropping symbols, and saving and loading. Harness holds
 * the application object, the component and the main control. It answers any message box on a
 * timer while recording its caption, and it reaches private controls by field name. Most tests
 * clear IsCANoePex first, because with that flag set editing is refused. Generation is observed
 * through the sequence stub: the script file it was handed, and its breakpoints, repetitions and
 * last command.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using HostStart.VisualSequencer022;
using JaldaNex;
using JaldaNex.VisualSequencer;
using JaldaNex.VisualSequencer.GUI;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencerServices;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;
using Xunit;

/// <summary>
/// The visual sequencer of sequence 1 as the host stand-in starts it (restricted edition), shown in a window.
/// </summary>
internal sealed class Harness : IDisposable
{
    /// <summary>
    /// Application object handed to the component; tests switch its edition flag, define system
    /// variables and read the last help id from it.
    /// </summary>
    public SequencerApplication App;
    public VisualSequencerComponent Component;
    public MainControl Main;
    private readonly Form mWindow = new Form { Width = 1000, Height = 600 };
    /// <summary>
    /// Ticks every 200 ms for the harness's whole life, so a message box opened modally inside a
    /// test is answered and the test does not block.
    /// </summary>
    private readonly Timer mMessageBoxCloser = new Timer { Interval = 200 };

    /// <summary>
    /// The texts of the message boxes the window showed (each is answered with its default button, or MessageBoxAnswer).
    /// </summary>
    public System.Collections.Generic.List<string> MessageBoxes = new System.Collections.Generic.List<string>();

    /// <summary>
    /// When null, each box is just closed. When set, the value becomes the DialogResult of every
    /// box found, which ends a modal box with that answer.
    /// </summary>
    public DialogResult? MessageBoxAnswer;

    public Harness(params string[] databases)
    {
        App = new SequencerApplication(databases);
        mMessageBoxCloser.Tick += delegate
        {
            // ToList takes a copy so that closing a form cannot change OpenForms while it is being
            // walked; boxes are recognised only by a type name containing MessageBox.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
            {
                // Records the form's caption before answering.
                MessageBoxes.Add(form.Text);
                if (MessageBoxAnswer.HasValue)
                    form.DialogResult = MessageBoxAnswer.Value;
                else
                    form.Close();
            }
        };
        // Started before the component is built, so boxes raised during construction are caught as
        // well.
        mMessageBoxCloser.Start();
        // The component starts in the restricted edition. With this flag set it refuses edits, so
        // tests that edit clear it first.
        App.IsCANoePex = true;
        Component = new VisualSequencerComponent(App, new IntegerInitializer(1));
        // Raised before the control is taken; tests that reload a component raise it again
        // afterwards.
        App.SequencerConfiguration.RaiseConfigurationOpened();
        Main = (MainControl)Component.Control;
        Main.Dock = DockStyle.Fill;
        mWindow.Controls.Add(Main);
        mWindow.Show();
        Application.DoEvents();
    }

    public Sequence Sequence
    {
        get { return Component.Model.Sequence; }
    }

    public SequenceStub Stub
    {
        // Cast to the concrete stub so tests can read what the component handed it: the generated
        // file, the breakpoints, the repetitions and the last command.
        get { return (SequenceStub)Component.SequenceStub; }
    }

    public GridView View
    {
        get { return Field<GridView>("mGridView"); }
    }

    public T Field<T>(string name)
    {
        // Reads a private field of the main control by name, such as mGridView or a toolbar
        // button.
        return Reflect.Get<T>(Main, name);
    }

    /// <summary>
    /// A new last row filled the way the cells' editors fill it.
    /// </summary>
    public Step AddStep(string command, string obj, string op, string operand)
    {
        // Inserting at index Count appends, so the new step is always the last one.
        Sequence.InsertNewRow(Sequence.Steps.Count);
        Step step = Sequence.Steps[Sequence.Steps.Count - 1];
        step.Command = command;
        // A null argument leaves that cell as the new row set it. The cells are written in column
        // order, command first.
        if (obj != null)
        {
            step.Object = obj;
        }
        if (op != null)
        {
            step.Operator = op;
        }
        if (operand != null)
        {
            step.Operand = operand;
        }
        return step;
    }

    public void StartMeasurement()
    {
        // Init comes before Start. Tests call this before clicking the toolbar's Start button.
        Component.InitMeasurement();
        Component.StartMeasurement();
    }

    public void Click(string button)
    {
        // The button is found by its private field name, and pending messages are pumped once
        // after the click so that its effects are visible to the test.
        Field<ToolStripButton>(button).PerformClick();
        Application.DoEvents();
    }

    public void Dispose()
    {
        // The host takes the window's control back before it disposes the component.
        mMessageBoxCloser.Dispose();
        // Removing the control before the window is disposed keeps the form's Dispose from
        // disposing it along with the window's children.
        mWindow.Controls.Remove(Main);
        mWindow.Dispose();
        Component.Dispose();
    }
}

public class VisualSequencerTests
{
    /// <summary>
    /// The LIN database body.ldf is read from a Data folder beside the test assembly.
    /// </summary>
    private static readonly string Ldf = Path.Combine(Path.GetDirectoryName(typeof(VisualSequencerTests).Assembly.Location), "Data", "body.ldf");

    [Fact]
    public void StepTable_CellsTakeThePickOfTheirPopupLists()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.Main.InsertNewRow();
            Step step = h.Sequence.Steps.Single();
            // The Wait entry is taken from the command list's own items and set through
            // CommandEditValue, the way a pick in the popup would deliver it.
            PopupListItem wait = CommandPopupListDataProvider.Instance.GetItems("Wait").First(i => i.Text == "Wait");
            step.CommandEditValue = new PopupListEditValue(wait);
            step.Object = "2";
            step.Operator = "s";
            // Pumped once so that the grid's row count includes the new row.
            Application.DoEvents();

            Assert.Equal("Wait", step.Command);
            Assert.Equal("2", step.ObjectString);
            Assert.True(step.IsValid);
            Assert.Equal(1, h.View.RowCount);
        }
    }

    [Fact]
    public void StepTable_ShowsItsColumnHeadersBetweenTheToolbarAndTheStatusBar()
    {
        using (Harness h = new Harness())
        {
            Control grid = Reflect.Get<Control>(h.Main, "mGridControl");
            // Both checks allow touching edges: the grid may start at the toolbar's bottom and end
            // at the status strip's top.
            Assert.True(grid.Top >= Reflect.Get<Control>(h.Main, "mToolStrip").Bottom);
            Assert.True(grid.Bottom <= Reflect.Get<Control>(h.Main, "mStatusStrip").Top);
        }
    }

    [Fact]
    public void StepTable_JustOpened_HasTheFocusOnTheCommandColumn()
    {
        using (Harness h = new Harness())
        {
            // the icon column before it cannot take the focus, so a command typed goes into the new row's Command cell
            Assert.Same(h.Field<DevExpress.XtraGrid.Columns.GridColumn>("mColCommand"), h.View.FocusedColumn);
        }
    }

    [Fact]
    public void RawFrameDialogAndByteEditor_WriteTheObjectAndTheHexdump()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            Step step = h.AddStep("Send CAN Raw Frame", "CAN1.0x100", null, "01a2 ff");
            // The operand 01a2 ff is normalised: the space is dropped and the digits are paired
            // and upper-cased, giving 01 A2 FF.
            Assert.Equal("01 A2 FF", step.OperandString);

            using (RawMessageObjectConfigDialog dialog = new RawMessageObjectConfigDialog(h.Component, step, step.ObjectString))
            {
                dialog.Show();
                ((ComboBox)dialog.Controls.Find("mComboBoxChannel", true)[0]).SelectedIndex = 1;
                // Channel index 1 gives CAN2, and id 0x1A with the extended box ticked below gets
                // a trailing x, so the object reads CAN2.0x1Ax.
                dialog.Controls.Find("mTextBoxID", true)[0].Text = "0x1A";
                ((CheckBox)dialog.Controls.Find("mCheckBoxExtended", true)[0]).Checked = true;
                ((Button)dialog.Controls.Find("mButtonOK", true)[0]).PerformClick();
                // Show is modeless, so clicking OK only sets DialogResult and returns;
                // ObjectString is read while the dialog still exists.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("CAN2.0x1Ax", dialog.ObjectString);
            }

            // A fresh editor bound to the step shows the same normalised bytes as the step.
            ByteArrayEditor editor = new ByteArrayEditor();
            editor.SetDataSource(step);
            Assert.Equal("01 A2 FF", editor.GetOperandAsString());
        }
    }

    [Fact]
    public void ByteEditor_OddDigitsOfACanFdStep_LeaveNoRowOfTheStepShownBefore()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            // The first step holds 24 bytes of 11; the second holds 19 hex digits.
            Step full = h.AddStep("Send CAN Raw Frame", "CAN2.0x100", null, string.Join(" ", Enumerable.Repeat("11", 24)));
            Step odd = h.AddStep("Send CAN Raw Frame", "CAN2.0x101", null, "0102030405060708ABC");
            foreach (Step step in new[] { full, odd })
            {
                // Both steps are marked CAN FD with EDL on, so the editor treats both as FD
                // frames.
                step.ObjectDetailIsCANFDActive = true;
                step.ObjectDetailCanIsEDLEnabled = true;
            }

            ByteArrayEditor editor = new ByteArrayEditor();
            editor.SetDataSource(full);
            // Binding the odd step after the full one must replace all 24 shown bytes. The 19
            // digits pair from the left and the lone last C becomes 0C, giving 10 bytes.
            editor.SetDataSource(odd);
            Assert.Equal("01 02 03 04 05 06 07 08 AB 0C", editor.GetOperandAsString());
        }
    }

    [Fact]
    public void RawFrameDialogOfTheObjectCell_KeepsCanFdFlagsOnCancelAndDropsThemOnClassicCan1()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.AddStep("Send CAN Raw Frame", "CAN2.0x101", null, "01 02");
            h.AddStep("Send CAN Raw Frame", "CAN2.0x102", null, "01 02");
            foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.OK })
            {
                // Cancel is tried on row 0, CAN2.0x101, and OK on row 1, CAN2.0x102.
                int row = answer == DialogResult.OK ? 1 : 0;
                h.View.FocusedRowHandle = row;
                h.View.FocusedColumn = h.Field<DevExpress.XtraGrid.Columns.GridColumn>("mColObject");
                h.View.ShowEditor();
                // The handler is set up before the editor's button is clicked, so it is waiting
                // when the dialog opens. It then picks channel index 0 and presses OK or Cancel.
                Dialogs.OnDialog<RawMessageObjectConfigDialog>(dialog =>
                {
                    ((ComboBox)dialog.Controls.Find("mComboBoxChannel", true)[0]).SelectedIndex = 0;
                    ((Button)dialog.Controls.Find(answer == DialogResult.OK ? "mButtonOK" : "mButtonCancel", true)[0]).PerformClick();
                });
                DevExpress.XtraEditors.ButtonEdit editor = (DevExpress.XtraEditors.ButtonEdit)h.View.ActiveEditor;
                // The first button of the object cell's editor opens the raw frame dialog.
                editor.PerformClick(editor.Properties.Buttons[0]);
                h.View.HideEditor();
            }
            // The script is generated only when the run starts, so the measurement is started and
            // Start is clicked.
            h.StartMeasurement();
            h.Click("mToolStripButtonStart");

            string script = File.ReadAllText(h.Stub.GeneratedFile);
            // Identifiers carry the id in decimal: 0x101 is 257 and 0x102 is 258. Row 0 kept CAN2
            // and its FD flags after Cancel, while row 1 moved to CAN1 and lost them.
            Assert.Contains("gMsg_CAN2_257.edl = 1;", script);
            Assert.Contains("gMsg_CAN2_257.brs = 1;", script);
            Assert.Contains("gMsg_CAN1_258.edl = 0;", script);
            Assert.Contains("gMsg_CAN1_258.brs = 0;", script);
        }
    }

    [Fact]
    public void CommandCell_TakesTheCommandTypedIntoItsEditor()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.Main.InsertNewRow();
            h.View.FocusedRowHandle = 0;
            h.View.FocusedColumn = h.Field<DevExpress.XtraGrid.Columns.GridColumn>("mColCommand");
            h.View.ShowEditor();
            h.View.ActiveEditor.Text = "Send CAN Raw Frame";
            // Text typed into the active editor is committed to the step only when the editor is
            // closed.
            h.View.CloseEditor();

            Assert.Equal("Send CAN Raw Frame", h.Sequence.Steps.Single().Command);
        }
    }

    [Fact]
    public void CommandCellList_OffersOnlyTheCommandsHoldingTheTypedText()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.Main.InsertNewRow();
            h.View.FocusedRowHandle = 0;
            h.View.FocusedColumn = h.Field<DevExpress.XtraGrid.Columns.GridColumn>("mColCommand");
            h.View.ShowEditor();
            Control edit = (Control)h.View.ActiveEditor;
            // Matching ignores case and finds the text anywhere in a command, so wait for ca
            // matches Wait For CAN Frame.
            edit.Text = "wait for ca";
            // A left press 3 pixels inside the right edge, at mid-height, hits the editor's
            // drop-down button and opens its list.
            Reflect.Call(edit, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, edit.Width - 3, edit.Height / 2, 0));
            // The list is found through ToolStripManager's private static list of weak references
            // to tool strips; Single requires exactly one context menu strip to be visible.
            var toolStrips = (System.Collections.Generic.List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            ContextMenuStrip list = toolStrips.Select(r => r.Target).OfType<ContextMenuStrip>().Single(m => m.Visible);
            // Closing the list keeps its items, so they can still be read below.
            list.Close();

            Assert.Equal(new[] { "Wait For CAN Frame", "Wait For CAN Raw Frame" }, list.Items.Cast<ToolStripItem>().Select(i => i.Text));
        }
    }

    [Fact]
    public void ObjectCellListOfASetStep_OffersTheHostsSystemVariablesHoldingTheTypedText_AndThePickIsSet()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.App.SystemVariables.Define("Cabin", "Gear", 0L, "");
            // Of Gear and Speed, only Gear holds ge.
            h.App.SystemVariables.Define("Cabin", "Speed", 0L, "");
            Step step = h.AddStep("Set", null, null, null);
            h.View.FocusedRowHandle = 0;
            h.View.FocusedColumn = h.Field<DevExpress.XtraGrid.Columns.GridColumn>("mColObject");
            h.View.ShowEditor();
            Control edit = (Control)h.View.ActiveEditor;
            edit.Text = "ge";
            Reflect.Call(edit, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, edit.Width - 3, edit.Height / 2, 0));
            var toolStrips = (System.Collections.Generic.List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            ContextMenuStrip list = toolStrips.Select(r => r.Target).OfType<ContextMenuStrip>().Single(m => m.Visible);
            Assert.Equal(new[] { "Cabin::Gear" }, list.Items.Cast<ToolStripItem>().Select(i => i.Text));
            // Picking the item sets the step's object to the variable, and closing the editor
            // commits it.
            list.Items[0].PerformClick();
            h.View.CloseEditor();
            step.Operator = "=";
            step.Operand = "25";
            h.StartMeasurement();
            h.Click("mToolStripButtonStart");

            // The assignment is written with the @sysvar:: prefix followed by the namespace and
            // the name.
            Assert.Contains("@sysvar::Cabin::Gear = 25;", File.ReadAllText(h.Stub.GeneratedFile));
        }
    }

    /// <summary>
    /// Builds a Set step whose object is a system variable pick, as a symbol selection would
    /// deliver it, optionally with an operator and an operand.
    /// </summary>
    private static Step AddSetOfVariable(Harness h, string variable, string op, string operand)
    {
        Step step = h.AddStep("Set", null, null, null);
        // Cabin::Gear split on single colons gives Cabin, an empty string and Gear, so Name is
        // Gear.
        step.ObjectSymbolItem = new SymbolSelectionItem { ItemType = SymbolItemType.SysVar, Name = variable.Split(':').Last(), FullName = variable };
        // With no operator, the operand is left unset as well.
        if (op != null)
        {
            step.Operator = op;
            step.Operand = operand;
        }
        return step;
    }

    [Fact]
    public void SetIncAndDecOfAnIntegerVariable_TakeTheirOperands_AndAreGeneratedBesideAnAssignment()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.App.SystemVariables.Define("Cabin", "Gear", 0L, "");
            h.App.SystemVariables.Define("Seat", "Heat", 0L, "");
            AddSetOfVariable(h, "Cabin::Gear", "=", "25");
            AddSetOfVariable(h, "Seat::Heat", "inc", "2");
            AddSetOfVariable(h, "Seat::Heat", "dec", "1");
            h.StartMeasurement();
            h.Click("mToolStripButtonStart");

            string script = File.ReadAllText(h.Stub.GeneratedFile);
            Assert.Contains("@sysvar::Cabin::Gear = 25;", script);
            // inc 2 becomes the variable assigned to itself plus 2, and dec 1 the variable minus
            // 1.
            Assert.Contains("@sysvar::Seat::Heat = @sysvar::Seat::Heat + 2;", script);
            Assert.Contains("@sysvar::Seat::Heat = @sysvar::Seat::Heat - 1;", script);
        }
    }

    [Fact]
    public void OperatorCellOfASetStepOnAFloatVariable_Opens_AndTheAssignmentIsGenerated()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            // The value 0.0 defines the variable as a double, the float case this test covers.
            h.App.SystemVariables.Define("Cabin", "Speed", 0.0, "");
            Step step = AddSetOfVariable(h, "Cabin::Speed", null, null);
            h.View.FocusedRowHandle = 0;
            h.View.FocusedColumn = h.Field<DevExpress.XtraGrid.Columns.GridColumn>("mColOperator");
            h.View.ShowEditor();
            // The operator cell must open an editor for a float variable.
            Assert.NotNull(h.View.ActiveEditor);
            h.View.CloseEditor();
            step.Operator = "=";
            step.Operand = "12.5";
            h.StartMeasurement();
            h.Click("mToolStripButtonStart");

            // The operand 12.5 is written unchanged.
            Assert.Contains("@sysvar::Cabin::Speed = 12.5;", File.ReadAllText(h.Stub.GeneratedFile));
        }
    }

    [Fact]
    public void RefusedGeneration_LeavesTheSequenceStoppedAndEditable()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            // A Set step with no object, operator or operand cannot be generated.
            h.AddStep("Set", null, null, null);
            h.StartMeasurement();
            h.Click("mToolStripButtonStart");

            // When generation is refused, no file name reaches the stub, the sequence stays
            // stopped and editing stays allowed.
            Assert.Equal(string.Empty, h.Stub.GeneratedFile);
            Assert.Equal(RunState.Stopped, h.Sequence.RunState);
            Assert.True(h.Component.IsEditAllowed);
        }
    }

    [Fact]
    public void NewRawFrameSetUpThroughTheObjectCellDialog_CarriesEdlAndBrsOnlyOnCanFdCan2()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            for (int row = 0; row < 2; row++)
            {
                // Each pass adds an empty raw frame step and sets its object through the dialog:
                // row 0 gets channel index 0 and row 1 gets index 1, both with id 0x300.
                h.AddStep("Send CAN Raw Frame", null, null, null);
                h.View.FocusedRowHandle = row;
                h.View.FocusedColumn = h.Field<DevExpress.XtraGrid.Columns.GridColumn>("mColObject");
                h.View.ShowEditor();
                Dialogs.OnDialog<RawMessageObjectConfigDialog>(dialog =>
                {
                    ((ComboBox)dialog.Controls.Find("mComboBoxChannel", true)[0]).SelectedIndex = row;
                    dialog.Controls.Find("mTextBoxID", true)[0].Text = "0x300";
                    ((Button)dialog.Controls.Find("mButtonOK", true)[0]).PerformClick();
                });
                DevExpress.XtraEditors.ButtonEdit editor = (DevExpress.XtraEditors.ButtonEdit)h.View.ActiveEditor;
                editor.PerformClick(editor.Properties.Buttons[0]);
                h.View.HideEditor();
                // The data bytes are written directly on the step once the dialog has set the
                // object.
                h.Sequence.Steps[row].Operand = "01 02";
            }
            h.StartMeasurement();
            h.Click("mToolStripButtonStart");

            string script = File.ReadAllText(h.Stub.GeneratedFile);
            // 0x300 is 768; only the step on CAN2 carries edl and brs set to 1.
            Assert.Contains("gMsg_CAN1_768.edl = 0;", script);
            Assert.Contains("gMsg_CAN1_768.brs = 0;", script);
            Assert.Contains("gMsg_CAN2_768.edl = 1;", script);
            Assert.Contains("gMsg_CAN2_768.brs = 1;", script);
        }
    }

    [Fact]
    public void DataBytesCell_EditsTheOperandThroughTheByteEditorPopup()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            Step step = h.AddStep("Send CAN Raw Frame", "CAN1.0x100", null, "01 02");
            h.View.FocusedRowHandle = 0;
            h.View.FocusedColumn = h.Field<DevExpress.XtraGrid.Columns.GridColumn>("mColOperand");
            h.View.ShowEditor();
            Control edit = (Control)h.View.ActiveEditor;
            // The same press on the button opens the byte editor popup and, given a second time,
            // closes it.
            MouseEventArgs onButton = new MouseEventArgs(MouseButtons.Left, 1, edit.Width - 3, edit.Height / 2, 0);
            Reflect.Call(edit, "OnMouseDown", onButton);
            Application.DoEvents();
            DataGridView bytes = (DataGridView)h.Field<ByteArrayEditor>("mByteArrayEditor").Controls.Find("mDataGridViewBytes", true)[0];
            Assert.True(bytes.Visible);
            // Row 0, cell 1 holds the second byte, so the operand 01 02 becomes 01 FF.
            bytes.Rows[0].Cells[1].Value = "FF";
            // The second press closes the popup, which writes the bytes back to the step.
            Reflect.Call(edit, "OnMouseDown", onButton);

            Assert.Equal("01 FF", step.OperandString);
            DataGridView grid = h.Field<DataGridView>("mGridControl");
            // The grid cell whose column Tag is the focused column shows the new bytes, so the
            // display agrees with the step.
            Assert.Equal("01 FF", grid.Rows[0].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.Tag == h.View.FocusedColumn).FormattedValue);
        }
    }

    [Fact]
    public void ByteEditorPopupLeftOpen_WritesOnlyItsOwnRowWhenAnotherRowIsClicked()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            Step first = h.AddStep("Send CAN Raw Frame", "CAN1.0x102", null, "01 02");
            Step second = h.AddStep("Send CAN Raw Frame", "CAN2.0x101", null, "03 04");
            h.View.FocusedRowHandle = 0;
            h.View.FocusedColumn = h.Field<DevExpress.XtraGrid.Columns.GridColumn>("mColOperand");
            h.View.ShowEditor();
            Control edit = (Control)h.View.ActiveEditor;
            Reflect.Call(edit, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, edit.Width - 3, edit.Height / 2, 0));
            Application.DoEvents();
            ((DataGridView)h.Field<ByteArrayEditor>("mByteArrayEditor").Controls.Find("mDataGridViewBytes", true)[0]).Rows[0].Cells[1].Value = "FF";
            DataGridView grid = h.Field<DataGridView>("mGridControl");
            // The press lands 3 pixels inside the current column's cell in row 1, away from the
            // row whose popup is open.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, 1, false);
            Reflect.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0));
            // a popup still on screen closes once it loses the focus
            Application.OpenForms.OfType<DevExpress.XtraEditors.Popup.PopupBaseForm>().Where(f => f.Visible).ToList().ForEach(f => Reflect.Call(f, "OnDeactivate", EventArgs.Empty));

            Assert.Equal("01 FF", first.OperandString);
            // Only the row whose popup was open takes FF; the other step keeps 03 04.
            Assert.Equal("03 04", second.OperandString);
        }
    }

    [Fact]
    public void ContextMenu_InsertsDeactivatesSetsBreakpointAndDeletes()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            // A hit at point 5, 5 gives a menu whose Insert adds the first step; Init fills the
            // items.
            GridContextMenu menu = new GridContextMenu(h.Main, h.View, h.Component, h.View.CalcHitInfo(new System.Drawing.Point(5, 5)));
            menu.Init(null);
            menu.Items.Cast<DXMenuItem>().First(i => i.Caption == "CtxMnu_Insert").OnClick();
            Step step = h.Sequence.Steps.Single();
            step.Command = "Write Text";
            step.Object = "hello";
            h.View.FocusedRowHandle = 0;
            h.View.SelectRow(0);
            // Debug mode is switched on before the breakpoint is set.
            h.Field<ToolStripButton>("mToolStripButtonDebugMode").Checked = true;

            // A new menu built for row 0 serves the remaining commands.
            menu = new GridContextMenu(h.Main, h.View, h.Component, new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo { RowHandle = 0 });
            menu.Init(null);
            menu.Items.Cast<DXMenuItem>().First(i => i.Caption == "CtxMnu_SetBreakpoint").OnClick();
            Assert.True(step.Breakpoint);
            // The stub numbers steps from 1, so the step in row 0 becomes breakpoint 1.
            Assert.Equal(new[] { 1 }, h.Stub.Breakpoints);
            menu.Items.Cast<DXMenuItem>().First(i => i.Caption == "CtxMnu_Deactivate").OnClick();
            Assert.False(step.Active);
            menu.Items.Cast<DXMenuItem>().First(i => i.Caption == "CtxMnu_Delete").OnClick();
            // Delete removes the step even though it is deactivated.
            Assert.Empty(h.Sequence.Steps);
        }
    }

    [Fact]
    public void Toolbar_StartPauseStopAndStepwise_GenerateTheScriptAndCommandTheStub()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.AddStep("Wait", "100", "ms", null);
            // A 100 ms wait followed by a raw frame with the bytes 01 02.
            h.AddStep("Send CAN Raw Frame", "CAN1.0x100", null, "01 02");
            h.StartMeasurement();

            h.Click("mToolStripButtonStart");
            Assert.Equal(ISequenceStub.Command.StartRun, h.Stub.LastCommand);
            Assert.Equal(RunState.Running, h.Sequence.RunState);
            string script = File.ReadAllText(h.Stub.GeneratedFile);
            // DoWait(100) is the wait, and byte(1) = 0x02 sets the data byte at index 1, the
            // second one, to 02.
            Assert.Contains("DoWait(100)", script);
            Assert.Contains(".byte(1) = 0x02;", script);
            // The wait-for-text helper is written even though no step waits for text.
            Assert.Contains("long DoWaitForTextEvent(char text[])", script);

            h.Click("mToolStripButtonPause");
            Assert.Equal(RunState.Paused, h.Sequence.RunState);
            // Pause changes only the run state; Stop also sends the Stop command to the stub.
            h.Click("mToolStripButtonStop");
            Assert.Equal(ISequenceStub.Command.Stop, h.Stub.LastCommand);
            Assert.Equal(RunState.Stopped, h.Sequence.RunState);
            Assert.Equal("StatusStrip_RunState_Stopped", h.Field<ToolStripStatusLabel>("mStatusStripLabelRunState").Text);

            // Stepwise start is clicked with debug mode on.
            h.Field<ToolStripButton>("mToolStripButtonDebugMode").Checked = true;
            h.Click("mToolStripButtonStartStep");
            Assert.Equal(ISequenceStub.Command.StartStepwise, h.Stub.LastCommand);
        }
    }

    [Fact]
    public void Validate_MarksTheCellsInError()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.AddStep("Repeat", "3", null, null);
            // Repeat 3 has no Repeat End, and End If has no If.
            Step end = h.AddStep("End If", null, null, null);
            h.Click("mToolStripButtonValidate");

            Assert.False(h.Component.Model.IsValid);
            // The stub is told that the sequence is invalid as well.
            Assert.False(h.Stub.IsValid);
            // The error sits on the command cell of the End If step.
            Assert.True(h.Component.Model.GuiValidator.General.HasErrors(end, Step.Handle_Command));
        }
    }

    [Fact]
    public void Generate_WritesBlocksAndHandsBreakpointsToTheStub()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            // Debug mode is on, so the breakpoint is handed to the stub.
            h.Sequence.DebugMode = true;
            h.AddStep("Repeat", "3", null, null);
            // The breakpoint is toggled on the second step, row 1, which the stub receives as 2.
            h.AddStep("Write Text", "step", null, null).ToggleBreakpoint();
            h.AddStep("Repeat End", null, null, null);
            // Strong validation runs before Generate.
            h.Component.Model.SetModified(ValidationType.Strong, false);
            h.Component.Model.Generate();

            Assert.True(File.Exists(h.Stub.GeneratedFile));
            // The file is written to the temp folder under a name beginning with generated_1_.
            Assert.StartsWith(Path.GetTempPath() + "generated_1_", h.Stub.GeneratedFile);
            // Repeat 3 becomes kLoopCycles = 3.
            Assert.Contains("long kLoopCycles = 3;", File.ReadAllText(h.Stub.GeneratedFile));
            Assert.Equal(new[] { 2 }, h.Stub.Breakpoints);
        }
    }

    [Fact]
    public void ReplayBlockSetFile_WritesTheWindowsPathAsAStringLiteral()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            // beside the configuration, written as the file dialog gives it
            string logs = Path.Combine(Path.GetDirectoryName(h.App.SequencerConfiguration.ConfigurationPath), "logs");
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, "new.blf"), string.Empty);
            // Replay block Block1 with the operator setfile and, as operand, a path relative to
            // the configuration folder.
            h.AddStep("Control Replay Block", "Block1", "setfile", @"logs\new.blf");
            h.Component.Model.SetModified(ValidationType.Strong, false);
            h.Component.Model.Generate();

            // In the generated C-style literal each backslash is doubled, so logs\new.blf becomes
            // logs\\new.blf.
            Assert.Contains(@"char filename[512] = ""logs\\new.blf"";", File.ReadAllText(h.Stub.GeneratedFile));
        }
    }

    [Fact]
    public void ExportImportThroughTheFileDialogsUndoRedo_RestoreTheSteps()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.AddStep("Wait", "5", "s", null);
            h.AddStep("Write Text", "done", null, null);
            h.AddStep("Send CAN Frame", null, null, null).ObjectSymbolItem = new SymbolSelectionItem { ItemType = SymbolItemType.Message, BusType = BusType.CAN, Name = "EngineData", MessageName = "EngineData", NetworkName = "CAN1" };
            string path = Path.Combine(Path.GetTempPath(), "seq022_test.vsq");
            // Deleted first so that no file from an earlier run remains at this path.
            File.Delete(path);
            h.MessageBoxAnswer = DialogResult.Yes; // export the message step the stand-in's database does not hold
            // The file dialog's answer is set up before the toolbar click that opens the dialog.
            Dialogs.OnFileDialog(path);
            h.Click("mToolStripButtonExport");

            // Deleting all three rows in one call is undone as one step, and redo removes them
            // again.
            h.Main.DeleteRows(new[] { 0, 1, 2 });
            Assert.Empty(h.Sequence.Steps);
            h.Click("mToolStripButtonUndo");
            Assert.Equal(3, h.Sequence.Steps.Count);
            h.Click("mToolStripButtonRedo");
            Assert.Empty(h.Sequence.Steps);

            Dialogs.OnFileDialog(path);
            h.Click("mToolStripButtonImport");
            // Import restores the commands in order, the operator s, the object text done and the
            // message name.
            Assert.Equal(new[] { "Wait", "Write Text", "Send CAN Frame" }, h.Sequence.Steps.Select(s => s.Command));
            Assert.Equal("s", h.Sequence.Steps[0].Operator);
            Assert.Equal("done", h.Sequence.Steps[1].ObjectString);
            Assert.Equal("EngineData", h.Sequence.Steps[2].ObjectString);
        }
    }

    [Fact]
    public void ImportOfAFileThatCannotBeRead_LeavesUndoWorking()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.AddStep("Write Text", "first", null, null);
            // Importing a missing file throws some IOException.
            Assert.ThrowsAny<IOException>(() => h.Component.Model.Import(Path.Combine(Path.GetTempPath(), "seq022_missing.vsq"), null));

            h.Main.DeleteRows(new[] { 0 });
            h.Click("mToolStripButtonUndo");
            // Undo still restores the deleted step after the failed import.
            Assert.Single(h.Sequence.Steps);
        }
    }

    [Fact]
    public void DroppedMessage_BecomesTheObjectOfTheStep()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            Step step = h.AddStep("Send CAN Frame", null, null, null);
            SymbolSelectionItem symbol = new SymbolSelectionItem { ItemType = SymbolItemType.Message, BusType = BusType.CAN, Name = "EngineData", MessageName = "EngineData", NetworkName = "CAN1", DatabaseName = "Engine" };
            // The client targets the object cell of this step.
            DataExchangeClient client = new DataExchangeClient(h.Component, step, Step.Handle_Object);
            // ProcessSymbolicInfo collects the symbol, IsValidDropTarget checks that it suits the
            // step, and DropData writes it.
            client.ProcessSymbolicInfo(symbol, null, null, IntPtr.Zero);
            Assert.True(client.IsValidDropTarget());
            client.DropData();

            Assert.Equal("EngineData", step.ObjectString);
            // The step keeps the dropped instance itself.
            Assert.Same(symbol, step.ObjectSymbolItem);
        }
    }

    [Fact]
    public void A429RawDialog_WritesChannelOctalLabelAndSelector()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            Step step = h.AddStep("Set Raw A429 Word", null, null, null);
            using (A429RawMessageObjectConfigDialog dialog = new A429RawMessageObjectConfigDialog(h.Component, step, ""))
            {
                dialog.Show();
                // Label 0x1A is 26, which is 032 in octal; the selector gap is written as Gap.
                dialog.Controls.Find("mTextBoxLabel", true)[0].Text = "0x1A";
                dialog.Controls.Find("mComboBoxSelector", true)[0].Text = "gap";
                // ValidateChildren runs the dialog's validation before OK.
                Assert.True(dialog.ValidateChildren());
                ((Button)dialog.Controls.Find("mButtonOK", true)[0]).PerformClick();
                // The result carries channel 1, the label in octal and the selector.
                Assert.Equal("A4291.Label(032).Gap", dialog.ObjectString);
            }
        }
    }

    [Fact]
    public void ContextMenu_CutAndPaste_MoveStepsThroughTheClipboard()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.AddStep("Write Text", "first", null, null);
            h.AddStep("Write Text", "second", null, null);
            h.View.FocusedRowHandle = 0;
            h.View.SelectRow(0);
            GridContextMenu menu = new GridContextMenu(h.Main, h.View, h.Component, new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo { RowHandle = 0 });
            menu.Init(null);
            // Cut removes the selected row 0, leaving only second.
            menu.Items.Cast<DXMenuItem>().First(i => i.Caption == "CtxMnu_Cut").OnClick();
            Assert.Equal(new[] { "second" }, h.Sequence.Steps.Select(s => s.ObjectString));

            h.View.ClearSelection();
            h.View.FocusedRowHandle = 0;
            menu = new GridContextMenu(h.Main, h.View, h.Component, new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo { RowHandle = 0 });
            menu.Init(null);
            // With no selection and the focus on row 0, Paste inserts the cut step before it.
            menu.Items.Cast<DXMenuItem>().First(i => i.Caption == "CtxMnu_Paste").OnClick();
            Assert.Equal(new[] { "first", "second" }, h.Sequence.Steps.Select(s => s.ObjectString));
        }
    }

    [Fact]
    public void GenImport_TurnsKeyTriggeredFramesIntoSteps()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            string path = Path.Combine(Path.GetTempPath(), "seq022_test.gen");
            // The file holds one generator entry for id 0x100.
            File.WriteAllLines(path, new[] { ">generator", "* 0x100 - - - - - 1 - - 2 1 171 0", "~", "0 1 0", "1", "-", "97", "1000", "500" });

            // Import returns the number of steps created, 2: a wait for the key and then the
            // frame.
            Assert.Equal(2u, h.Component.Model.Import(path, null));
            Assert.Equal(new[] { "Wait For Key", "Send CAN Raw Frame" }, h.Sequence.Steps.Select(s => s.Command));
            // The value 171 in the file is 0xAB.
            Assert.Equal("01 AB", h.Sequence.Steps[1].OperandString);
            Assert.Equal("a", h.Sequence.WaitForKeyKey);
            // The stub is set to uint.MaxValue repetitions.
            Assert.Equal(uint.MaxValue, h.Stub.NumberOfRepetitions);
        }
    }

    [Fact]
    public void DroppedSignalAndVariable_BecomeSetSteps_ThatSaveAndReloadWithAMessageStep()
    {
        using (Harness h = new Harness(Ldf))
        {
            h.App.IsCANoePex = false;
            h.App.SystemVariables.Define("Engine", "Rpm", 0, "");
            // With no step and the icon column as target, the drop creates new steps, one per
            // symbol.
            DataExchangeClient client = new DataExchangeClient(h.Component, null, Step.Handle_Icon);
            // Called before the symbols are handed over, then each symbol is processed, then
            // everything is dropped at once.
            client.DataProcessingStarting();
            client.ProcessSymbolicInfo(new SymbolSelectionItem { ItemType = SymbolItemType.Signal, BusType = BusType.LIN, DatabaseName = "body", MessageName = "LightControl", SignalName = "LightCmd", Name = "LightCmd" }, null, null, IntPtr.Zero);
            client.ProcessSymbolicInfo(new SymbolSelectionItem { ItemType = SymbolItemType.SysVar, Name = "Rpm", FullName = "Engine::Rpm" }, null, null, IntPtr.Zero);
            client.DropData();

            Assert.Equal(new[] { "Set", "Set" }, h.Sequence.Steps.Select(s => s.Command));
            // Both the signal and the variable become Set steps with =.
            Assert.Equal(new[] { "=", "=" }, h.Sequence.Steps.Select(s => s.Operator));
            Assert.Equal(SymbolItemType.Signal, h.Sequence.Steps[0].ObjectSymbolItem.ItemType);
            Assert.Equal(SymbolItemType.SysVar, h.Sequence.Steps[1].ObjectSymbolItem.ItemType);
            h.Sequence.Steps[0].Operand = "1";
            h.Sequence.Steps[1].Operand = "2";
            h.StartMeasurement();
            h.Click("mToolStripButtonStart");
            // The LIN signal is written through its message on LIN1 with .phys.
            Assert.Contains("gMsg_LIN1_LightControl.LightCmd.phys = 1;", File.ReadAllText(h.Stub.GeneratedFile));

            // A message step is added so the reload covers all three kinds of object.
            h.AddStep("Send CAN Frame", null, null, null).ObjectSymbolItem = new SymbolSelectionItem { ItemType = SymbolItemType.Message, BusType = BusType.CAN, Name = "EngineData", MessageName = "EngineData", NetworkName = "CAN1" };
            VisualSequencerComponent loaded = HostStart.HostPart.SaveAndLoad(h.Component);
            // SaveAndLoad returns a new component, and the configuration-opened event is raised
            // again for it.
            h.App.SequencerConfiguration.RaiseConfigurationOpened();
            // The variable reloads with its full name, the signal and the message with their own
            // names.
            Assert.Equal(new[] { "LightCmd", "Engine::Rpm", "EngineData" }, loaded.Model.Sequence.Steps.Select(s => s.ObjectString));
            // Disposed here because the harness disposes only its own component.
            loaded.Dispose();
        }
    }

    [Fact]
    public void RawFrames_AreGeneratedWithEdlAndBrsOnlyOnACanFdChannel()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            h.AddStep("Send CAN Raw Frame", "CAN1.0x100", null, "01 02 03");
            h.AddStep("Send CAN Raw Frame", "CAN2.0x100", null, "01 02 03");
            h.StartMeasurement();
            h.Click("mToolStripButtonStart");

            // Splitting at gStepNumber = 2; puts step 1's code in steps[0] and step 2's code in
            // steps[1].
            string[] steps = File.ReadAllText(h.Stub.GeneratedFile).Split(new[] { "gStepNumber = 2;" }, StringSplitOptions.None);
            Assert.Contains(".edl = 0;", steps[0]);
            Assert.Contains(".brs = 0;", steps[0]);
            // CAN2 gets edl and brs set to 1, while CAN1 got 0.
            Assert.Contains(".edl = 1;", steps[1]);
            Assert.Contains(".brs = 1;", steps[1]);
        }
    }

    /// <summary>
    /// The host's configured events with a CAN FD database message (frame format 14) whose bit rate switch
    /// attribute CANFD_BRS defaults to off.
    /// </summary>
    private sealed class CanFdMessageFactory : SequencerEventFactory
    {
        /// <summary>
        /// A database frame with id 0x100 that also declares FD support and acts as a configured
        /// frame; its symbol and network name come from the pick.
        /// </summary>
        private sealed class Message : Vector.COMdbLib.DbcFrame, Vector.COMdbLib.ICANFDSupport, IConfiguredFrameOrPDU
        {
            private readonly SymbolSelectionItem mSymbol;

            public Message(SymbolSelectionItem symbol, Vector.COMdbLib.IAttributeAccess attributes)
                : base(symbol.Name, 0x100, attributes)
            {
                mSymbol = symbol;
            }

            public SymbolSelectionItem GetSymbolicData() { return mSymbol; }
            public Vector.COMdbLib.IFrameOrPDU GetFrameOrPDU() { return this; }
            public string NetworkName { get { return mSymbol.NetworkName; } }
            public void Dispose() { }
        }

        /// <summary>
        /// Each call builds attributes whose defaults are VFrameFormat 14 and CANFD_BRS 0, so the
        /// frame reads as FD with the bit rate switch off.
        /// </summary>
        public override IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            var definitions = new System.Collections.Generic.Dictionary<string, Vector.COMdbLib.DbcAttributeDefinition>();
            definitions["VFrameFormat"] = new Vector.COMdbLib.DbcAttributeDefinition("VFrameFormat", Vector.COMdbLib.COMdbLibObjectType.aotMessage) { Default = "14" };
            definitions["CANFD_BRS"] = new Vector.COMdbLib.DbcAttributeDefinition("CANFD_BRS", Vector.COMdbLib.COMdbLibObjectType.aotMessage) { Default = "0" };
            return new Message(symbolicData, new Vector.COMdbLib.DbcAttributes(definitions, Vector.COMdbLib.COMdbLibObjectType.aotMessage));
        }
    }

    [Fact]
    public void CanFdMessageWithBitRateSwitchOff_IsSentWithEdlButWithoutBrs()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            // The factory replaces the application's EventFactory before the symbol is set.
            Reflect.Set(h.App, "EventFactory", new CanFdMessageFactory());
            Step step = h.AddStep("Send CAN Frame", null, null, null);
            step.ObjectSymbolItem = new SymbolSelectionItem { ItemType = SymbolItemType.Message, BusType = BusType.CAN, Name = "EngineData", MessageName = "EngineData", NetworkName = "CAN1" };

            // Setting the symbol makes the step read these attributes: EDL on, BRS off.
            Assert.True(step.ObjectDetailCanIsEDLEnabled);
            Assert.False(step.ObjectDetailCanIsBRSEnabled);
        }
    }

    /// <summary>
    /// A member of a structured system variable as the host configures it; only its kind matters here.
    /// </summary>
    private sealed class SysVarMemberEvent : IConfiguredSysVarMember
    {
        /// <summary>
        /// Adding and removing do nothing, so no handler is ever held.
        /// </summary>
        public event EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs> ValueObjectChanged { add { } remove { } }
        public ZenraRo.SystemVariables.IElement Member { get { return null; } }
        public JaldaNex.ValueObjects.IMember SysVarMember { get { return null; } }
        public ZenraRo.SystemVariables.ISystemVariable SysVar { get { return null; } }
        public int ArrayIndex { get { return -1; } }
        public string Namespace { get { return "Engine"; } }
        public string SysVarName { get { return "Frame"; } }
        public string MemberName { get { return "Data"; } }
        public SymbolSelectionItem GetSymbolicData() { return null; }
        public JaldaNex.ValueObjects.IValueObject GetValueObject() { return null; }
        public IConfiguredValueObject.DBChangeResult CheckDBConnection() { return IConfiguredValueObject.DBChangeResult.Connected; }
        public string GetNameForDisplay(IConfiguredValueObject.NameDisplay display) { return "Engine::Frame.Data"; }
        public string GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay display, System.Drawing.Graphics g, System.Drawing.Font f, int maxWidth) { return "Engine::Frame.Data"; }
        public IConfiguredEvent CreateOldObjectForOldPersistencyFormats() { return null; }
        public string GetFirstTooltipLine() { return string.Empty; }
        public string GetSecondTooltipLine() { return string.Empty; }
        public string GetValueObjectId() { return "Engine|Frame"; }
        public void Dispose() { }
    }

    [Fact]
    public void RawFrameWithAVariableMemberOperand_SavedIn44Format_LoadsWithItsCanFdFlags()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            Step step = h.AddStep("Send CAN Raw Frame", "CAN2.0x100", null, "01 02 03");
            Assert.True(step.ObjectDetailCanIsEDLEnabled);
            // The operand detail is replaced with a structured variable member, the kind of
            // operand whose saving this test covers.
            Reflect.Set(step, "mOperandDetail", new SysVarMemberEvent());

            // The streaming context carries version 4.4.0, the 44 format.
            var context = new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Persistence, JaldaNex.Serialization.SerializationVersion.MakeVersion(4, 4, 0));
            using (MemoryStream stream = new MemoryStream())
            {
                // The VersionSurrogate is used when saving only; loading uses no surrogate and the
                // same context.
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(new JaldaNex.Serialization.VersionSurrogate(), context).Serialize(stream, step);
                stream.Position = 0;
                Step loaded = (Step)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(null, context).Deserialize(stream);

                // Both CAN FD flags survive the round trip.
                Assert.True(loaded.ObjectDetailCanIsEDLEnabled);
                Assert.True(loaded.ObjectDetailCanIsBRSEnabled);
            }
        }
    }

    [Fact]
    public void OptionsDialogCommentColumnSaveLoadAndHelp()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            using (ConfigDialog dialog = new ConfigDialog(h.Component))
            {
                // The dialog is shown modeless, and StoreValues writes its controls to the
                // sequence.
                dialog.Show();
                ((CheckBox)dialog.Controls.Find("mCheckBoxLogToWrite", true)[0]).Checked = true;
                // The text 4 becomes CSVDecimalPlaces 4.
                dialog.Controls.Find("mTextBoxDecimalPlaces", true)[0].Text = "4";
                dialog.StoreValues();
            }
            Assert.True(h.Sequence.LogToWrite);
            Assert.Equal(4u, h.Sequence.CSVDecimalPlaces);

            // Checking the button sets ShowCommentColumn without a click.
            h.Field<ToolStripButton>("mToolStripButtonShowCommentColumn").Checked = true;
            Assert.True(h.Sequence.ShowCommentColumn);

            h.AddStep("Write Text", "saved", null, null);
            VisualSequencerComponent loaded = HostStart.HostPart.SaveAndLoad(h.Component);
            h.App.SequencerConfiguration.RaiseConfigurationOpened();
            Assert.Equal("saved", loaded.Model.Sequence.Steps.Single().ObjectString);
            Assert.True(loaded.Model.Sequence.LogToWrite);
            // Seven column widths come back with the loaded component.
            Assert.Equal(7, loaded.ColumnWidths.Count);
            loaded.Dispose();

            // HelpRequested on the component makes the host record the main page as its last help
            // id.
            h.Component.HelpRequested();
            Assert.Equal((uint)HelpTopic.MainPage, h.App.LastHelpId);
        }
    }

    [Fact]
    public void EditionRunStateAndGuiLock_BlockEditingAndRunning()
    {
        using (Harness h = new Harness())
        {
            // With the edition flag set, editing is refused but running is allowed.
            Assert.False(h.Component.IsEditAllowed);
            Assert.Equal("EditError_<Host>Pex", h.Component.IsEditAllowedError);
            Assert.True(h.Component.IsRunAllowed);

            h.App.IsCANoePex = false;
            Assert.True(h.Component.IsEditAllowed);
            h.AddStep("Wait", "1", "s", null);
            h.StartMeasurement();
            h.Sequence.Start();
            // A running sequence blocks editing.
            Assert.False(h.Component.IsEditAllowed);
            Assert.Equal("EditError_SequenceRunning", h.Component.IsEditAllowedError);

            ((HostStart.Lin.HostOptions)h.App.Options).IsOnline = false;
            // Offline, running is refused.
            Assert.False(h.Component.IsRunAllowed);
            Assert.Equal("RunError_OnlineMode", h.Component.IsRunAllowedError);

            h.App.Lock.Lock();
            // The application lock blocks updates until it is released.
            Assert.False(h.Component.UpdateAllowed);
            h.App.Lock.Unlock();
            Assert.True(h.Component.UpdateAllowed);
        }
    }
}
