/*
 * Runs the A429 generator's user jobs through a Harness that each test creates and disposes: it
 * loads the shared text database once, gives the host application two channels and their system
 * variables, builds the communicator on it, connects a command interface that records the runtime
 * commands, and takes the communicator's control as the view. Tests act as a user would, clicking
 * toolbar and menu items, setting presenter properties or sending key and mouse events to the
 * grids, then read the model's send list, each word's frame and the recorded commands. Tests that
 * need laid-out grid cells put the view into a shown Form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.J1587Filter013;
using HostStart.Lin;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Persistency;
using JaldaNex.A429.IG.View.Presenters;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using Xunit;

/// <summary>
/// The jobs of the A429 interactive generator, run as the host stand-in joins it: a communicator on the
/// host's application object with a command interface that records the runtime commands, and its main
/// control. Edits go in where the view puts them (toolbar buttons, the grid's presenters, the payload
/// view's menus); the part's types are internal and are reached by reflection.
/// </summary>
public class GeneratorJobTests
{
    /// <summary>
    /// Every internal type reached by name, through New or GetType, is looked up in this assembly.
    /// </summary>
    private static readonly Assembly sPart = typeof(CANwinCommunicator).Assembly;

    /// <summary>
    /// Owns one communicator; Dispose stops a running measurement before disposing it, so a test
    /// may end with its measurement still running.
    /// </summary>
    private sealed class Harness : IDisposable
    {
        /// <summary>
        /// Both are built for two channels; the channel tests expect a combo with two entries and
        /// treat channel 3 as beyond them.
        /// </summary>
        public readonly J1587Application App = new HostStart.A429IG005.A429Application(2);
        public readonly HostStart.A429IG005.A429ChannelVariables Variables = new HostStart.A429IG005.A429ChannelVariables(2);
        public readonly HostCommandInterface Commands = new HostCommandInterface();
        public readonly CANwinCommunicator Communicator;
        public readonly Control View;

        public Harness()
        {
            // The database is loaded before the communicator exists, and the variables are set on
            // the application before the communicator is built from it.
            LoadDatabase();
            App.SystemVariables = Variables;
            Communicator = new CANwinCommunicator(App);
            Communicator.SetCommandInterface(Commands);
            // Control is taken after the command interface is set; every view lookup in the tests
            // goes through this one instance.
            View = Communicator.Control;
        }

        public object Controller
        {
            get { return Reflect.Get(Communicator, "mController"); }
        }

        public object Model
        {
            get { return Reflect.Get(Controller, "mModel"); }
        }

        public List<object> Items
        {
            // A new list on each read, in the model's order; index i of Items is not grid row i
            // once the rows are sorted or reordered.
            get { return ((IEnumerable)Reflect.Get(Model, "SendListItems")).Cast<object>().ToList(); }
        }

        public object Grid
        {
            get { return Reflect.Get(View, "SendItemGridControl"); }
        }

        public FramePresenter Presenter(int index)
        {
            // Each send item carries its presenter, the object the grid shows as its row, and its
            // Frame.
            return (FramePresenter)Reflect.Get(Items[index], "FramePresenter");
        }

        public object Frame(int index)
        {
            return Reflect.Get(Items[index], "Frame");
        }

        /// <summary>
        /// PerformClick raises the item's Click as a user's click does, so the view's own handlers
        /// run.
        /// </summary>
        public void Click(object owner, string button)
        {
            ((ToolStripItem)Reflect.Get(owner, button)).PerformClick();
        }

        public void AddRawWord()
        {
            Click(View, "AddRawCANFrameToolStripButton");
        }

        public void StartMeasurement()
        {
            // Init and Start run in this order; the commands recorded while starting are then
            // cleared, so checks see only later commands.
            Communicator.InitMeasurement();
            Communicator.StartMeasurement();
            Commands.Commands.Clear();
        }

        public void Dispose()
        {
            // Stop and End run only for a running measurement, in the reverse order of
            // StartMeasurement.
            if ((bool)Reflect.Get(Communicator, "IsMeasurementRunning"))
            {
                Communicator.StopMeasurement();
                Communicator.EndMeasurement();
            }
            Communicator.Dispose();
        }
    }

    private static object New(string type, params object[] args)
    {
        // NonPublic reaches internal constructors; throwOnError true in GetType makes a misspelt
        // type name fail at once.
        return Activator.CreateInstance(sPart.GetType(type, true), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args, null);
    }

    private static List<VCommandType> Kinds(Harness h)
    {
        // The kinds of the recorded commands, in the order they were sent.
        return h.Commands.Commands.Select(c => c.CommandType).ToList();
    }

    [Fact]
    public void AddRawWord_FromTheToolbar_IsInTheListAndSentDuringAMeasurement()
    {
        using (Harness h = new Harness())
        {
            // The first word is added before any measurement, so only the list changes; the second
            // comes after the start-up commands were cleared, so the IMessageAddition found can
            // only be its own.
            h.AddRawWord();
            Assert.Equal(1, h.Items.Count);

            h.StartMeasurement();
            h.AddRawWord();

            Assert.Equal(2, h.Items.Count);
            Assert.Contains(h.Commands.Commands, c => c is IMessageAddition);
        }
    }

    private static uint Id(object item)
    {
        // The item's ID tells words apart after reordering, copying and deleting.
        return (uint)Reflect.Get(item, "ItemID");
    }

    [Fact]
    public void SendList_DeleteReorderCopyAndPaste()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            h.AddRawWord();
            uint first = Id(h.Items[0]);
            uint second = Id(h.Items[1]);

            // Setting the second word's position one below the first's sorts it ahead: with the
            // first at p and the second moved to p − 1, ordering by PositionInList gives second,
            // first.
            h.Presenter(1).PositionInList = h.Presenter(0).PositionInList - 1;
            Assert.Equal(new[] { second, first }, h.Items.OrderBy(i => (decimal)Reflect.Get(i, "PositionInList")).Select(Id));

            h.Click(h.Grid, "selectAllToolStripMenuItem");
            h.Click(h.Grid, "copyToolStripMenuItem");
            h.Click(h.Grid, "pasteToolStripMenuItem");
            // Copy and paste of both words must give the copies new IDs, so four words have four
            // distinct IDs.
            Assert.Equal(4, h.Items.Select(Id).Distinct().Count());
            // The list with pasted copies is saved and loaded into a second communicator, which is
            // disposed at once; the test goes on with the first one.
            HostStart.Parts.Part005.SaveAndLoad(h.Communicator, h.App).Dispose();

            Reflect.Call(h.Grid, "SetSelectedItemByIndex", 2);
            h.Click(h.Grid, "deleteToolStripMenuItem");
            Assert.Equal(2, h.Items.Count);
        }
    }

    [Fact]
    public void AddRawWord_AfterTheLastWordIsDeleted_GetsAPositionOfItsOwn()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            h.AddRawWord();
            h.AddRawWord();
            Reflect.Call(h.Grid, "SetSelectedItemByIndex", 2);
            h.Click(h.Grid, "deleteToolStripMenuItem");
            h.AddRawWord();

            // The word added after the delete must not share a position with the two left, so
            // three words have three different PositionInList values.
            Assert.Equal(3, h.Items.Select(i => (decimal)Reflect.Get(i, "PositionInList")).Distinct().Count());
        }
    }

    [Fact]
    public void SendList_DownThenShiftDown_SelectsBothWords_ForTheControllerAndTheDelete()
    {
        using (Harness h = new Harness())
        using (Form window = new Form { Size = new System.Drawing.Size(1000, 600) })
        {
            // Docked in a shown form, the grid has a window and laid-out rows as in the running
            // program.
            h.View.Dock = DockStyle.Fill;
            window.Controls.Add(h.View);
            window.Show();
            h.AddRawWord();
            h.AddRawWord();
            h.AddRawWord();
            uint first = Id(h.Items[0]);
            DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(h.Grid, "SendItemList");

            // Ctrl+Home focuses the first row, Down the second, and Shift+Down extends the
            // selection to the third, so two words are selected.
            foreach (Keys key in new[] { Keys.Control | Keys.Home, Keys.Down, Keys.Shift | Keys.Down })
            {
                // OnKeyDown is called directly, as the control calls it on a key press.
                Reflect.Call(grid, "OnKeyDown", new KeyEventArgs(key));
            }

            // The controller's copy of the selected presenters must hold both rows, and the delete
            // then removes both, leaving only the first word.
            Assert.Equal(2, ((IList)Reflect.Get(h.Controller, "mSelectedFramePresentersBackup")).Count);
            h.Click(h.Grid, "deleteToolStripMenuItem");
            Assert.Equal(new[] { first }, h.Items.Select(Id));
        }
    }

    [Fact]
    public void WordProperties_AndComment_EditedInTheGrid_ReachTheWord()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            FramePresenter presenter = h.Presenter(0);

            // Each presenter setter must pass its value on to the word's frame, where the asserts
            // read it.
            presenter.Name = "Altitude";
            presenter.UseChannelDefaults = false;
            presenter.Parity = A429Parity.Even;
            presenter.UserComment = "set by test";

            Assert.Equal("Altitude", Reflect.Get(h.Frame(0), "Name"));
            Assert.Equal(A429Parity.Even, Reflect.Get(h.Frame(0), "Parity"));
            Assert.Equal("set by test", Reflect.Get(h.Frame(0), "UserComment"));
        }
    }

    [Fact]
    public void Trigger_CyclicAndToggled_SendsTheTriggerCommands()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            h.StartMeasurement();
            // PeriodicTrigger is internal, so it is made through New and its period set by name;
            // the measurement is already running, so the change is sent at once.
            object periodic = New("JaldaNex.A429.IG.Model.SendItemList.PeriodicTrigger");
            Reflect.Set(periodic, "PeriodInMilliseconds", 100u);

            h.Presenter(0).TriggerCondition = (JaldaNex.A429.IG.Model.SendItemList.TriggerConditionBase)periodic;
            // The item keeps the trigger object's type, and a TriggerCyclic command is among those
            // sent.
            Assert.Equal("PeriodicTrigger", Reflect.Get(h.Items[0], "TriggerCondition").GetType().Name);
            Assert.Contains(VCommandType.TriggerCyclic, Kinds(h));

            bool active = h.Presenter(0).IsTriggerActive;
            // Cleared before the toggle so the non-empty check sees only commands the toggle
            // caused; the toggle works from either starting state.
            h.Commands.Commands.Clear();
            h.Presenter(0).IsTriggerActive = !active;
            Assert.Equal(!active, h.Presenter(0).IsTriggerActive);
            Assert.NotEmpty(h.Commands.Commands);
        }
    }

    [Fact]
    public void Trigger_ToggledOnALoadedWord_AndUndone_ShowsItsOldStateAgain()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            h.Presenter(0).TriggerCondition = (JaldaNex.A429.IG.Model.SendItemList.TriggerConditionBase)New("JaldaNex.A429.IG.Model.SendItemList.PeriodicTrigger");
            // Saving and loading gives a second communicator; it gets the same command recorder
            // and its own view, whose Undo button is clicked below.
            CANwinCommunicator loaded = HostStart.Parts.Part005.SaveAndLoad(h.Communicator, h.App);
            loaded.SetCommandInterface(h.Commands);
            Control view = loaded.Control;
            object item = ((IEnumerable)Reflect.Get(Reflect.Get(Reflect.Get(loaded, "mController"), "mModel"), "SendListItems")).Cast<object>().Single();
            FramePresenter presenter = (FramePresenter)Reflect.Get(item, "FramePresenter");
            bool active = presenter.IsTriggerActive;

            presenter.IsTriggerActive = !active;
            // Undo on the loaded view must restore the trigger state the loaded word had before
            // the toggle.
            h.Click(view, "UndoToolStripButton");

            Assert.Equal(active, presenter.IsTriggerActive);
            loaded.Dispose();
        }
    }

    [Fact]
    public void Trigger_ManualWithKey_StoredInFormat100_LoadsWithItsKey()
    {
        Type persistor = sPart.GetType("JaldaNex.A429.IG.Model.Persistence.TriggerConditionPersistor", true);
        // The SerializationInfo holds the values as format 1.0.0 wrote them, with the key both as
        // text and as a Keys code.
        System.Runtime.Serialization.SerializationInfo info = new System.Runtime.Serialization.SerializationInfo(persistor, new System.Runtime.Serialization.FormatterConverter());
        info.AddValue("SerializationVersion", new JaldaNex.Serialization.SerializationVersion(1, 0, 0));
        info.AddValue("TriggerType", 1);
        info.AddValue("IsActive", true);
        info.AddValue("TriggerKey", "a");
        info.AddValue("TriggerKeyCode", Keys.A);

        // The persistor is made through its (SerializationInfo, StreamingContext) constructor, as
        // deserialization makes it, and then asked for the trigger it describes.
        object trigger = Reflect.Call(New(persistor.FullName, info, new System.Runtime.Serialization.StreamingContext()), "GetTriggerCondition");

        Assert.Equal(Keys.A, Reflect.Get(trigger, "KeyCode"));
    }

    [Fact]
    public void TriggerColumnHeader_Clicked_SortsByTheTriggersOrder_AndRenumbersTheRows()
    {
        using (Harness h = new Harness())
        using (Form window = new Form { Size = new System.Drawing.Size(1000, 600) })
        {
            h.View.Dock = DockStyle.Fill;
            window.Controls.Add(h.View);
            window.Show();
            // Periods 20, 0 and 100 give word 0 a 20 ms trigger, leave word 1 with the trigger a
            // new word has, and give word 2 a 100 ms trigger.
            foreach (uint period in new uint[] { 20, 0, 100 })
            {
                h.AddRawWord();
                if (period > 0)
                {
                    object periodic = New("JaldaNex.A429.IG.Model.SendItemList.PeriodicTrigger");
                    Reflect.Set(periodic, "PeriodInMilliseconds", period);
                    h.Presenter(h.Items.Count - 1).TriggerCondition = (JaldaNex.A429.IG.Model.SendItemList.TriggerConditionBase)periodic;
                }
            }
            DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(h.Grid, "SendItemList");
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            // The displayed order: each grid row's object, cast to its FramePresenter.
            Func<List<FramePresenter>> rows = () => Enumerable.Range(0, view.RowCount).Select(i => (FramePresenter)view.GetRow(i)).ToList();
            Action clickTriggerHeader = () =>
            {
                // Row −1 in GetCellDisplayRectangle is the column header; the trigger column is
                // found by its Tag, the GridColumn kept in colTriggerType.
                System.Drawing.Rectangle header = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == Reflect.Get(h.Grid, "colTriggerType")).Index, -1, false);
                var click = new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0);
                // Down, click and up at the header's centre, in the order a real click sends them.
                Reflect.Call(grid, "OnMouseDown", click);
                Reflect.Call(grid, "OnMouseClick", click);
                Reflect.Call(grid, "OnMouseUp", click);
            };

            // manual before cyclic, cyclic by period; the row numbers follow the new order
            clickTriggerHeader();
            // Word 1, without a periodic trigger, comes first, then word 0 at 20 ms and word 2 at
            // 100 ms; the second click reverses this to 2, 0, 1.
            Assert.Equal(new[] { h.Presenter(1), h.Presenter(0), h.Presenter(2) }, rows());
            // RowNumber follows the sorted display, not the order the words were added.
            Assert.Equal(new[] { 1, 2, 3 }, rows().Select(p => p.RowNumber));
            clickTriggerHeader();
            Assert.Equal(new[] { h.Presenter(2), h.Presenter(0), h.Presenter(1) }, rows());
        }
    }

    [Fact]
    public void Payload_BitsAndParityFromThePayloadView_ChangeTheWord()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            h.Presenter(0).UseChannelDefaults = false;
            h.Presenter(0).Parity = A429Parity.Disabled;
            h.StartMeasurement();
            // UpdateTabControl shows the given presenter's word in the payload tabs, so the raw
            // editor taken next belongs to it.
            Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
            object rawView = Reflect.Get(Reflect.Get(h.View, "FramePayloadViewControl"), "RawFrameDataEditor");

            ((CheckBox)Reflect.Get(rawView, "PayloadBitCheckBox11")).Checked = true;
            // The box for bit 11 must set byte 1 to 0x01 and, with a measurement running, send a
            // payload change.
            Assert.Equal(0x01, ((byte[])Reflect.Get(h.Frame(0), "FramePayload"))[1]);
            Assert.Contains(h.Commands.Commands, c => c is IMessagePayloadChange);

            h.Click(rawView, "CalcOddParityMenuItem");
            // Calculating odd parity over this payload must set the top bit of byte 3; only that
            // bit is checked.
            Assert.Equal(0x80, ((byte[])Reflect.Get(h.Frame(0), "FramePayload"))[3] & 0x80);
        }
    }

    [Fact]
    public void PayloadValue_TypedAfterPickingTheSDI_KeepsTheSDIBits()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
            object rawView = Reflect.Get(Reflect.Get(h.View, "FramePayloadViewControl"), "RawFrameDataEditor");

            ((RadioButton)Reflect.Get(rawView, "radioBtnSDIVal11")).Checked = true;
            ((Control)Reflect.Get(rawView, "PayloadValueTextEdit")).Text = "1";

            // Byte 1 must read 0x07: the 0x03 from the SDI pick kept together with 0x04 for the
            // typed value 1.
            Assert.Equal(0x07, ((byte[])Reflect.Get(h.Frame(0), "FramePayload"))[1]);
        }
    }

    /// <summary>Adds a raw word, shows its raw data grid and opens the editor of the given byte column.</summary>
    private static DevExpress.XtraGrid.Views.Grid.GridView OpenRawByteEditor(Harness h, string column)
    {
        h.AddRawWord();
        Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
        object rawView = Reflect.Get(Reflect.Get(h.View, "FramePayloadViewControl"), "RawFrameDataEditor");
        DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(rawView, "RawFrameView");
        // Focusing the named GridColumn and calling ShowEditor opens that cell's in-place editor,
        // which callers fill through ActiveEditor and commit with CloseEditor.
        view.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(rawView, column);
        view.ShowEditor();
        return view;
    }

    [Fact]
    public void PayloadByte_TypedInTheRawDataGrid_IsTakenIntoTheWord()
    {
        using (Harness h = new Harness())
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = OpenRawByteEditor(h, "colByte1");
            view.ActiveEditor.Text = "25";
            view.CloseEditor();

            Assert.Null(view.ActiveEditor);
            // Typed as decimal 25, the byte holds 0x19; colByte1 is payload index 1.
            Assert.Equal(0x19, ((byte[])Reflect.Get(h.Frame(0), "FramePayload"))[1]);
        }
    }

    [Fact]
    public void PayloadBytes_TypedWithTabBetween_GoIntoNeighbouringBytes()
    {
        using (Harness h = new Harness())
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = OpenRawByteEditor(h, "colByte2");
            view.ActiveEditor.Text = "7";
            // ProcessDialogKey on the mask box handles Tab as the form would and moves the editor
            // on; 7 stays in byte 2 and the next text, 9, lands in byte 1.
            Reflect.Call(((DevExpress.XtraEditors.TextEdit)view.ActiveEditor).MaskBox, "ProcessDialogKey", Keys.Tab);
            view.ActiveEditor.Text = "9";
            view.CloseEditor();

            Assert.Equal(new byte[] { 9, 7 }, ((byte[])Reflect.Get(h.Frame(0), "FramePayload")).Skip(1).Take(2));
        }
    }

    [Fact]
    public void PayloadBytes_TypedPastAFullByte_GoOnIntoTheNextByte()
    {
        using (Harness h = new Harness())
        using (Form window = new Form { Size = new System.Drawing.Size(1000, 600) })
        {
            h.View.Dock = DockStyle.Fill;
            window.Controls.Add(h.View);
            window.Show();
            DevExpress.XtraGrid.Views.Grid.GridView view = OpenRawByteEditor(h, "colByte2");
            // each key as the keyboard gives it: its key down, then its character to the box that had the key down
            foreach (char key in "2005")
            {
                // Read again for every key, since once a byte is full the editor moves to another
                // cell with a box of its own.
                TextBox box = ((DevExpress.XtraEditors.TextEdit)view.ActiveEditor).MaskBox;
                // 0x0100 and 0x0102 are WM_KEYDOWN and WM_CHAR; Keys.D0 plus the digit is that
                // digit's key code.
                Message down = Message.Create(box.Handle, 0x0100, (IntPtr)(Keys.D0 + (key - '0')), IntPtr.Zero);
                Message character = Message.Create(box.Handle, 0x0102, (IntPtr)key, IntPtr.Zero);
                Reflect.Call(box, "WndProc", down);
                Reflect.Call(box, "WndProc", character);
            }
            view.CloseEditor();

            // 2, 0 and 0 fill byte 2 with 200; a further 5 would make 2005, beyond a byte, so it
            // starts byte 1, which ends as 5.
            Assert.Equal(new byte[] { 5, 200 }, ((byte[])Reflect.Get(h.Frame(0), "FramePayload")).Skip(1).Take(2));
        }
    }

    [Fact]
    public void PayloadBytes_DraggedOverInTheRawDataGrid_AreResetTogether()
    {
        using (Harness h = new Harness())
        using (Form window = new Form { Size = new System.Drawing.Size(1000, 600) })
        {
            h.View.Dock = DockStyle.Fill;
            window.Controls.Add(h.View);
            window.Show();
            h.AddRawWord();
            h.Presenter(0).UseChannelDefaults = false;
            h.Presenter(0).Parity = A429Parity.Disabled;
            Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
            object payloadView = Reflect.Get(h.View, "FramePayloadViewControl");
            // Known non-zero bytes 1, 17, 34 and 51 show which bytes the reset changes.
            Reflect.Set(payloadView, "FramePayload", new byte[] { 1, 17, 34, 51 });
            object rawView = Reflect.Get(payloadView, "RawFrameDataEditor");
            DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(rawView, "RawFrameGridControl");
            Func<int, MouseEventArgs> at = column =>
            {
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, 0, false);
                // The centre of the given column's cell in row 0, as left-button mouse arguments.
                return new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            };

            // a drag from byte 3 to byte 1 (the first three cells), then Reset Selected
            Reflect.Call(grid, "OnMouseDown", at(0));
            // Moving to the third cell with the button still down drags the selection over the
            // first three cells.
            Reflect.Call(grid, "OnMouseMove", at(2));
            Reflect.Call(grid, "OnMouseUp", at(2));
            h.Click(rawView, "mResetSelectedToolStripMenuItem");

            // Bytes 1 to 3 are zeroed together while byte 0 keeps its 1.
            Assert.Equal(new byte[] { 1, 0, 0, 0 }, (byte[])Reflect.Get(h.Frame(0), "FramePayload"));
        }
    }

    [Fact]
    public void PayloadByte_OutOfRangeInTheRawDataGrid_IsRefusedAndTheByteKept()
    {
        using (Harness h = new Harness())
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = OpenRawByteEditor(h, "colByte1");
            view.ActiveEditor.Text = "256";
            view.CloseEditor();

            // For 256, one past a byte's range, the editor stays open after CloseEditor and shows
            // 0 again, unlike an accepted value, after which ActiveEditor is null.
            Assert.Equal("0", view.ActiveEditor.Text);
            Assert.Equal(0, ((byte[])Reflect.Get(h.Frame(0), "FramePayload"))[1]);
        }
    }

    [Fact]
    public void UndoRedo_AndPausedPayloadUpdates()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            h.Presenter(0).Name = "First";

            // The first Undo reverts the rename and the second removes the added word, so add and
            // rename are separate undo steps; two Redos bring both back.
            h.Click(h.View, "UndoToolStripButton");
            Assert.NotEqual("First", Reflect.Get(h.Frame(0), "Name"));
            h.Click(h.View, "UndoToolStripButton");
            Assert.Empty(h.Items);
            h.Click(h.View, "RedoToolStripButton");
            h.Click(h.View, "RedoToolStripButton");
            Assert.Equal("First", Reflect.Get(h.Frame(0), "Name"));

            h.Click(h.View, "SuspendPayloadUpdatesToolStripButton");
            // The toolbar button sets the controller's flag; no payload change is made here to
            // show its effect.
            Assert.True((bool)Reflect.Get(h.Controller, "mPayloadChangesSuspended"));
        }
    }

    [Fact]
    public void WordLabel_ChangedAndUndoneDuringAMeasurement_SendsThePayloadFromBeforeTheChange()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            // Cloned so the snapshot keeps the bytes even if the frame's array is later changed in
            // place.
            byte[] before = (byte[])((byte[])Reflect.Get(h.Frame(0), "FramePayload")).Clone();
            h.StartMeasurement();
            h.Presenter(0).ID = "12";
            // Cleared after the label change so only the undo's commands remain; Single then
            // requires exactly one payload change, carrying the payload from before the change.
            h.Commands.Commands.Clear();

            h.Click(h.View, "UndoToolStripButton");

            IMessagePayloadChange change = h.Commands.Commands.OfType<IMessagePayloadChange>().Single();
            Assert.Equal(before, change.GetPayload().GetPayload());
        }
    }

    [Fact]
    public void Import_A429xFile_AppendsItsWords()
    {
        using (Harness h = new Harness())
        {
            A429IGWordDefinitions words = new A429IGWordDefinitions();
            A429IGWordEntry word = new A429IGWordEntry();
            word.Channel = 1;
            word.Label = 0x12;
            word.Payload = new byte[] { 0x12, 0x00, 0x00, 0x00 };
            word.Name = "Imported";
            word.ParityMode = A429ParityCalcMode.Odd;
            words.A429IGWordSequence.Add(word);
            string path = Path.Combine(Path.GetTempPath(), "a429ig-import.a429x");
            object file = New("JaldaNex.A429.IG.A429IGConfigFileExport");
            Reflect.Call(file, "Save", path, words);

            A429IGWordDefinitions loaded = (A429IGWordDefinitions)Reflect.Call(file, "Load", path);
            // The import command gets the loaded definitions, two decimal arguments passed as 0
            // and the model, and runs through the controller's ExecuteCommand.
            object command = New("JaldaNex.A429.IG.Controller.GUICommands.ImportAndAppendItems", loaded, 0m, 0m, h.Model);
            Reflect.Call(h.Controller, "ExecuteCommand", command);

            Assert.Equal("Imported", Reflect.Get(h.Frame(0), "Name"));
            // Label is compared as uint 0x12, the value the entry held.
            Assert.Equal(0x12u, Reflect.Get(h.Frame(0), "Label"));
            File.Delete(path);
        }
    }

    [Fact]
    public void Import_WordWithoutGap_KeepsTheDefaultGap_AndLoadsAgainWithTheConfiguration()
    {
        using (Harness h = new Harness())
        {
            A429IGWordDefinitions words = new A429IGWordDefinitions();
            // The entry sets no gap; after import the frame has 4.5, the same value the channel
            // settings test gets when no Gap variable exists.
            words.A429IGWordSequence.Add(new A429IGWordEntry { Channel = 1, Label = 0x12, Payload = new byte[4], Name = "NoGap" });
            string path = Path.Combine(Path.GetTempPath(), "a429ig-nogap.a429x");
            object file = New("JaldaNex.A429.IG.A429IGConfigFileExport");
            Reflect.Call(file, "Save", path, words);
            object command = New("JaldaNex.A429.IG.Controller.GUICommands.ImportAndAppendItems", Reflect.Call(file, "Load", path), 0m, 0m, h.Model);
            Reflect.Call(h.Controller, "ExecuteCommand", command);
            File.Delete(path);

            Assert.Equal(4.5, Reflect.Get(h.Frame(0), "GapTime"));
            // A second communicator saved and loaded from this one must keep both the name and the
            // 4.5 gap.
            CANwinCommunicator loaded = HostStart.Parts.Part005.SaveAndLoad(h.Communicator, h.App);
            loaded.SetCommandInterface(h.Commands);
            object model = Reflect.Get(Reflect.Get(loaded, "mController"), "mModel");
            object frame = Reflect.Get(((IEnumerable)Reflect.Get(model, "SendListItems")).Cast<object>().Single(), "Frame");
            Assert.Equal("NoGap", Reflect.Get(frame, "Name"));
            Assert.Equal(4.5, Reflect.Get(frame, "GapTime"));
            loaded.Dispose();
        }
    }

    [Fact]
    public void ColumnChooser_OpensTheGridCustomization()
    {
        using (Harness h = new Harness())
        {
            h.Click(h.View, "SendItemColumnConfigurationButton");

            // The button must open the grid's customization form, reported by the grid's private
            // flag.
            Assert.True((bool)Reflect.Get(h.Grid, "mCustomizationFormOpen"));
        }
    }

    [Fact]
    public void RuntimeCommands_AtMeasurementStart_AddEveryWord()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            h.AddRawWord();

            // Asked without starting a measurement, the start-up commands hold one
            // IMessageAddition per word, two here.
            IList<ICommand> commands = h.Communicator.GetInitialConfigurationCommands();

            Assert.Equal(2, commands.Count(c => c is IMessageAddition));
        }
    }

    [Fact]
    public void Help_F1_ShowsTheGeneratorsTopic()
    {
        using (Harness h = new Harness())
        {
            // The handler is called directly with the view as sender; the application records each
            // topic it is asked to show, and exactly one is expected.
            Reflect.Call(h.Controller, "OnlineHelpRequested", h.View, new HelpEventArgs(System.Drawing.Point.Empty));

            Assert.Equal(32253u, Assert.Single(h.App.HelpTopics));
        }
    }

    [Fact]
    public void ChannelSettings_ChangedVariable_ReachesTheWordOnTheNextTick()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            // The timer handler is called directly, once before and once after the channel's Gap
            // variable changes.
            Reflect.Call(h.View, "WatchTimerSysVarChange_Tick", null, EventArgs.Empty);

            uint channel = h.Presenter(0).Channel.ChannelNumber;
            h.Variables.GetSystemVariable("A429::Channel" + channel + "::Gap").Value = 8.0;
            Reflect.Call(h.View, "WatchTimerSysVarChange_Tick", null, EventArgs.Empty);

            // LastA429ChnSettings is a static dictionary keyed by channel number, so its values
            // outlive the view and are shared by every harness in the process.
            object seen = ((IDictionary)h.View.GetType().GetField("LastA429ChnSettings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))[channel];
            Assert.Equal(8.0, Reflect.Get(seen, "Gap"));
        }
    }

    [Fact]
    public void Validation_WordOnAConfiguredA429Channel_IsValid_OnAChannelBeyondThem_IsMarked()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            FramePresenter presenter = h.Presenter(0);
            // Two entries, one for each channel of the application.
            Assert.Equal(2, ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)Reflect.Get(h.Grid, "repositoryItemChannelComboBox")).Items.Count);
            Assert.True((bool)Reflect.Get(presenter, "ArePropertyValuesValid"));

            // Channel 3 is beyond the two configured, so the same word no longer validates.
            presenter.Channel = new JaldaNex.ApplicationChannel(3, JaldaNex.BusType.A429);

            Assert.False((bool)Reflect.Get(presenter, "ArePropertyValuesValid"));
        }
    }

    [Fact]
    public void Channel_PickedInTheGridsCombo_ReadsItsBusAndNumber_AndMovesTheWord()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(h.Grid, "SendItemList");
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            view.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(h.Grid, "colChannel");
            // The DataGridView column whose Tag is the focused GridColumn gives the cell index for
            // FormattedValue.
            int column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == view.FocusedColumn).Index;
            Assert.Equal("A429 1", grid.Rows[0].Cells[column].FormattedValue);

            view.ShowEditor();
            DevExpress.XtraEditors.ComboBoxEdit combo = (DevExpress.XtraEditors.ComboBoxEdit)view.ActiveEditor;
            Assert.Equal(new[] { "A429 1", "A429 2" }, combo.Properties.Items.Cast<object>().Select(i => i.ToString()));
            // Picking the second entry must read "A429 2" back as bus and channel number and move
            // the word to channel 2, which the cell then shows.
            combo.SelectedIndex = 1;

            Assert.Equal(2u, h.Presenter(0).Channel.ChannelNumber);
            Assert.Equal("A429 2", grid.Rows[0].Cells[column].FormattedValue);
        }
    }

    /// <summary>
    /// The host's database for A429 channel 1, loaded as the host stand-in's start loads it: one word, label 0xCC, with a
    /// 19-bit data signal.
    /// </summary>
    private static void LoadDatabase()
    {
        // Only the first harness in the process writes and loads the database file; later
        // harnesses return here.
        if (sDatabaseLoaded)
            return;
        string path = Path.Combine(Path.GetTempPath(), "A429DB.txt");
        // Three frames, Altitude, Status and Descent, each with one signal; the signal tests rely
        // on ALT's factor of 2, RATE's negative factor and MODE's three value texts.
        File.WriteAllLines(path, new[] { "NODE FMS", "FRAME Altitude CC 4 FMS", "SIGNAL ALT 10 19 5 2 0 ft",
            "FRAME Status 41 4 FMS", "SIGNAL MODE 10 3 0 1 0", "VALUE 0 Off", "VALUE 1 Standby", "VALUE 2 Active",
            "FRAME Descent 43 4 FMS", "SIGNAL RATE 10 8 0 -1 0" });
        HostStart.Parts.Part005.LoadDatabase(path);
        sDatabaseLoaded = true;
    }

    /// <summary>
    /// Static, so it lasts for the whole run; the tests run one at a time under the assembly's
    /// CollectionBehavior setting.
    /// </summary>
    private static bool sDatabaseLoaded;

    /// <summary>
    /// Adds the database word through the toolbar, picking it in the host's symbol selection dialog.
    /// </summary>
    private static void AddDatabaseWord(Harness h, string word = "Altitude")
    {
        // Registered before the click, because the dialog opens during the click and must be
        // answered while it is shown.
        Dialogs.OnDialog<Vector.SymbolSelection.Controls.SymbolSelectionDialog>(dialog =>
        {
            ListBox list = dialog.Controls.OfType<ListBox>().Single();
            // The entry's text is A429DB:: followed by the word's name, matched as a whole by
            // FindStringExact.
            list.SelectedIndex = list.FindStringExact("A429DB::" + word);
            dialog.DialogResult = DialogResult.OK;
        });
        h.Click(h.View, "AddDatabaseFrameToolStripButton");
    }

    [Fact]
    public void AddDatabaseWord_BringsItsSignals()
    {
        using (Harness h = new Harness())
        {
            AddDatabaseWord(h);

            Assert.Equal(1, h.Items.Count);
            // EndsWith, since the name may carry text before the database word's name.
            Assert.EndsWith("Altitude", (string)Reflect.Get(h.Frame(0), "Name"));
            Assert.Equal(0xCCu, Reflect.Get(h.Frame(0), "Label"));
            Assert.Single((IEnumerable)Reflect.Call(h.Frame(0), "GetAllFrameSignals"));
        }
    }

    [Fact]
    public void SignalValue_EditedInTheSignalList_IsWrittenIntoThePayload()
    {
        using (Harness h = new Harness())
        {
            AddDatabaseWord(h);
            h.StartMeasurement();
            Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
            object signalList = Reflect.Get(Reflect.Get(h.View, "FramePayloadViewControl"), "SignalListControl");
            object signal = ((IEnumerable)Reflect.Get(signalList, "mAllPresenters")).Cast<object>().Single();

            Reflect.Set(signal, "RawValue", "100");

            byte[] payload = (byte[])Reflect.Get(h.Frame(0), "FramePayload");
            // 100 is 0x64, and 0x64 moved up two bits is 0x190: 0x90 in byte 1 and 0x01 in byte 2,
            // the bytes asserted.
            Assert.Equal(0x90, payload[1]);
            Assert.Equal(0x01, payload[2]);
            Assert.Contains(h.Commands.Commands, c => c is IMessagePayloadChange);
        }
    }

    [Fact]
    public void SignalValues_TypedInTheSignalGrid_AreConvertedByTheDatabaseFactor()
    {
        using (Harness h = new Harness())
        {
            AddDatabaseWord(h);
            Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
            object signalList = Reflect.Get(Reflect.Get(h.View, "FramePayloadViewControl"), "SignalListControl");
            DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(signalList, "SignalList");
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            // Reads row 0's cell as the grid displays it, finding the grid column whose Tag is the
            // named GridColumn.
            Func<string, object> shown = column => grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == Reflect.Get(signalList, column)).Index].FormattedValue;
            Action<string, string> type = (column, text) =>
            {
                view.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(signalList, column);
                view.ShowEditor();
                view.ActiveEditor.Text = text;
                view.CloseEditor();
            };

            type("colRawValue", "1000");
            // Raw 1000 shows as physical 2000 and physical 90 as raw 45, both a factor of 2 with
            // no offset.
            Assert.Equal("2000", shown("colPhysicalValue"));
            type("colPhysicalValue", "90");
            Assert.Equal("45", shown("colRawValue"));
        }
    }

    [Fact]
    public void SignalValue_OfANegativeFactorSignal_TypedInTheSignalGrid_IsTakenAsWithinItsLimits()
    {
        using (Harness h = new Harness())
        {
            AddDatabaseWord(h, "Descent");
            Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
            object signalList = Reflect.Get(Reflect.Get(h.View, "FramePayloadViewControl"), "SignalListControl");
            DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(signalList, "SignalList");
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            view.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(signalList, "colPhysicalValue");
            view.ShowEditor();
            // −10 is typed as a physical value of the negative-factor RATE signal, whose raw value
            // then is 10.
            view.ActiveEditor.Text = "-10";
            view.CloseEditor();

            // Raw 10 is 0x0A, which moved up two bits is the asserted 0x28; the value counts as
            // within limits, so it is not highlighted.
            Assert.Equal(0x28, ((byte[])Reflect.Get(h.Frame(0), "FramePayload"))[1]);
            object signal = ((IEnumerable)Reflect.Get(signalList, "mAllPresenters")).Cast<object>().Single();
            Assert.False((bool)Reflect.Get(Reflect.Get(signal, "PhysicalValue"), "ShouldHighlight"));
        }
    }

    [Fact]
    public void SignalValueTable_PickedInTheSignalGrid_WritesItsRawValueAndShowsItsText()
    {
        using (Harness h = new Harness())
        {
            AddDatabaseWord(h, "Status");
            Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
            object signalList = Reflect.Get(Reflect.Get(h.View, "FramePayloadViewControl"), "SignalListControl");
            DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)Reflect.Get(signalList, "SignalList");
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            Func<string, object> shown = column => grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == Reflect.Get(signalList, column)).Index].FormattedValue;

            view.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(signalList, "colPhysicalValue");
            view.ShowEditor();
            // A signal with value texts gets a lookup editor instead of a text box.
            DevExpress.XtraEditors.LookUpEdit editor = Assert.IsType<DevExpress.XtraEditors.LookUpEdit>(view.ActiveEditor);
            editor.ShowPopup();
            ToolStripItemCollection values = ((ContextMenuStrip)Reflect.Get(editor, "mPopupList")).Items;
            // Each entry shows the raw value, two spaces and its text.
            Assert.Equal(new[] { "0  Off", "1  Standby", "2  Active" }, values.Cast<ToolStripItem>().Select(i => i.Text));
            values[2].PerformClick();
            view.CloseEditor();

            Assert.Equal("2", shown("colRawValue"));
            Assert.Equal("Active", shown("colPhysicalValue"));
            // Raw 2 moved up two bits gives 0x08 in byte 1, while the physical column shows the
            // text Active.
            Assert.Equal(0x08, ((byte[])Reflect.Get(h.Frame(0), "FramePayload"))[1]);
        }
    }

    [Fact]
    public void SaveAndLoad_WithTheConfiguration_KeepsTheWords()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            h.Presenter(0).Name = "Kept";

            CANwinCommunicator loaded = HostStart.Parts.Part005.SaveAndLoad(h.Communicator, h.App);
            loaded.SetCommandInterface(h.Commands);

            object model = Reflect.Get(Reflect.Get(loaded, "mController"), "mModel");
            object item = ((IEnumerable)Reflect.Get(model, "SendListItems")).Cast<object>().Single();
            Assert.Equal("Kept", Reflect.Get(Reflect.Get(item, "Frame"), "Name"));
            // The loaded communicator builds a control of its own.
            Assert.NotNull(loaded.Control);
            loaded.Dispose();
        }
    }

    [Fact]
    public void SignalGenerator_ChosenConfiguredStartedStopped_AndKeptForTheNextMeasurement()
    {
        using (Harness h = new Harness())
        {
            AddDatabaseWord(h);
            Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
            object signalList = Reflect.Get(Reflect.Get(h.View, "FramePayloadViewControl"), "SignalListControl");
            object signal = ((IEnumerable)Reflect.Get(signalList, "mAllPresenters")).Cast<object>().Single();

            Reflect.Set(signal, "ValueGeneratorType", new SignalGeneratorTypeWrapper(JaldaNex.SignalGenerators.GeneratorType.Toggle));
            // Setting the wrapper for Toggle must give the model signal a generator of that type.
            Assert.Equal(JaldaNex.SignalGenerators.GeneratorType.Toggle, ((JaldaNex.SignalGenerators.ISignalGenerator)Reflect.Get(Reflect.Get(signal, "SignalInModel"), "ValueGenerator")).Type);

            // Argument 2 is the settings action; for Toggle it records one configuration without
            // opening a dialog.
            Reflect.Call(signalList, "HandleValueGeneratorButton", 2);
            Assert.Single(h.Commands.Configured);

            h.StartMeasurement();
            // During the measurement 0 starts the generator and 1 stops it, sending an Active and
            // then an Inactive state change.
            Reflect.Call(signalList, "HandleValueGeneratorButton", 0);
            Assert.Equal(JaldaNex.SignalGenerators.GeneratorStatus.Running, Reflect.Get(Reflect.Get(signal, "SignalInModel"), "ValueGeneratorState"));
            Reflect.Call(signalList, "HandleValueGeneratorButton", 1);
            Assert.Equal(JaldaNex.SignalGenerators.GeneratorStatus.Off, Reflect.Get(Reflect.Get(signal, "SignalInModel"), "ValueGeneratorState"));
            Assert.Equal(new[] { SignalGeneratorState.Active, SignalGeneratorState.Inactive }, h.Commands.Commands.OfType<IChangeSignalGeneratorState>().Select(c => c.NewState).ToArray());

            h.Communicator.StopMeasurement();
            h.Communicator.EndMeasurement();
            h.AddRawWord();
            Reflect.Call(h.Grid, "SetSelectedItemByIndex", 0);
            // After the measurement ends, a new word and a selection change must not drop the
            // generator: the next start-up commands still create it.
            Assert.Contains(h.Communicator.GetInitialConfigurationCommands(), c => c is ICreateSignalGenerator);
        }
    }

    [Fact]
    public void SignalGenerator_TypeList_OffersEachTypeOnce_AndSettingsOpenItsConfiguration()
    {
        using (Harness h = new Harness())
        {
            AddDatabaseWord(h);
            Reflect.Call(h.View, "UpdateTabControl", h.Presenter(0));
            object signalList = Reflect.Get(Reflect.Get(h.View, "FramePayloadViewControl"), "SignalListControl");
            object signal = ((IEnumerable)Reflect.Get(signalList, "mAllPresenters")).Cast<object>().Single();
            List<string> opened = new List<string>();
            Dialogs.OnDialog<JaldaNex.A429.IG.View.SignalGeneratorConfiguration.UserDefinedConfig>(d => { opened.Add("UserDefined"); d.DialogResult = DialogResult.Cancel; });
            Dialogs.OnDialog<JaldaNex.A429.IG.View.SignalGeneratorConfiguration.SystemVariableConfig>(d => { opened.Add("Variable"); d.DialogResult = DialogResult.Cancel; });

            var types = SignalGeneratorTypeWrapper.GetPossibleGUIValues();
            // Eight values, each listed once; every one but Undefined is tried below.
            Assert.Equal(new[] { "Sine", "Ramp", "Value range", "Toggle", "Random", "User defined", "Undefined", "Variable" }, types.Select(t => t.ToString()));
            foreach (var type in types.Where(t => t.ToString() != "Undefined"))
            {
                Reflect.Set(signal, "ValueGeneratorType", type);
                Reflect.Call(signalList, "HandleValueGeneratorButton", 2);
            }

            // Seven types are tried; the two that open a dialog, cancelled here, record no
            // configuration, leaving five.
            Assert.Equal(5, h.Commands.Configured.Count);
            Assert.Equal(new[] { "UserDefined", "Variable" }, opened);
        }
    }

    /// <summary>
    /// Answers the next file dialog (the Mono dialog form) with the path, as a user types it and presses Save.
    /// </summary>
    private static void AnswerFileDialog(string path)
    {
        // A WinForms Timer ticks on the UI thread, so it keeps polling inside the modal dialog's
        // message loop; it must be started before the call that opens the dialog.
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms)
            {
                // The dialog form keeps its FileDialog in a field named owner; forms without one
                // are skipped.
                FieldInfo owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                FileDialog dialog = owner == null ? null : owner.GetValue(form) as FileDialog;
                if (dialog != null)
                {
                    // Stopped first, so the path is entered only once.
                    timer.Stop();
                    ((ComboBox)Reflect.Get(dialog, "fileNameComboBox")).Text = path;
                    ((Button)Reflect.Get(dialog, "openSaveButton")).PerformClick();
                    return;
                }
            }
        };
        timer.Start();
    }

    [Fact]
    public void Export_AllWords_WritesAnA429xFileThatImportsAgain()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            h.Presenter(0).Name = "Exported";
            string path = Path.Combine(Path.GetTempPath(), "a429ig-export.a429x");
            // Deleted first so the Load below can only read the file this export writes.
            File.Delete(path);
            // The Mono file dialog opens on the desktop folder and stops with a message when it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));

            AnswerFileDialog(path);
            // The menu handler is called directly; the timer answers the save dialog it opens.
            Reflect.Call(h.View, "exportAllToolStripMenuItem_Click", null, EventArgs.Empty);

            A429IGWordDefinitions loaded = (A429IGWordDefinitions)Reflect.Call(New("JaldaNex.A429.IG.A429IGConfigFileExport"), "Load", path);
            Assert.Equal("Exported", Assert.Single(loaded.A429IGWordSequence).Name);
            File.Delete(path);
        }
    }
}
