/*
 * Opens the Engine panel inside a real, shown window and drives it through its toolbar, grids,
 * popups and mouse and key handlers, most of them reached by reflection. The tests then check the
 * model, the grids, and the values and send count recorded by NodeSignalPanelHelper. The grid
 * columns are DataGridView columns whose Tag holds the GridColumn, which is how the helpers turn a
 * column and a signal row into a screen rectangle to click. Open must run first in every test,
 * because the view helpers and Dispose both work on the panel it creates. xUnit calls Dispose
 * after each test to close the window and free the panel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using HostStart;
using HostStart.NodeSignalPanel031;
using HostStart.Parts;
using Xunit;
using ZenraRo.NodeSignalPanel;

/// <summary>
/// The panel's views, toolbar, values, drag and persistence, on the panel as the host stand-in opens it.
/// </summary>
public class PanelViewTests : IDisposable
{
    private const BindingFlags cAll = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    /// <summary>
    /// The database path is resolved next to the test assembly, so the Data folder has to be in the
    /// output directory.
    /// </summary>
    private static readonly string Db = Path.Combine(Path.GetDirectoryName(typeof(Part031).Assembly.Location), "Data", "NodeSignalPanel031.txt");
    private readonly NodeSignalPanelHelper mHelper = new NodeSignalPanelHelper();
    /// <summary>
    /// A fixed window size gives the grids a real layout, which the display rectangles used for
    /// clicks depend on.
    /// </summary>
    private readonly Form mWindow = new Form { Width = 900, Height = 500 };
    private VMainApplication mPanel;

    private void Open(bool busContext)
    {
        // busContext is passed through to Create; the Rx-node selection tests open with it set.
        mPanel = Part031.Create(Db, "Engine", mHelper, busContext);
        Control control = mPanel.Control;
        control.Dock = DockStyle.Fill;
        mWindow.Controls.Add(control);
        // Showing the window and running DoEvents creates the handles and lays out the controls
        // before any test reads rectangles or sends messages.
        mWindow.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        // The window is closed before the panel is disposed; mPanel stays null if Open never ran,
        // so Dispose relies on every test opening the panel.
        mWindow.Close();
        mPanel.Dispose();
    }

    /// <summary>
    /// MainView, Model and Bar are read again on every use, never cached, so they follow the
    /// current panel.
    /// </summary>
    private object MainView { get { return Reflect.Get(mPanel, "mMainView"); } }

    private object Model { get { return Reflect.Get(mPanel, "mModel"); } }

    private object Bar { get { return Reflect.Get(MainView, "ViewControl"); } }

    /// <summary>The view chosen in the toolbar's view combo box (0 messages, 1 signals, 2 Rx nodes).</summary>
    private object ShowView(int index)
    {
        ((ToolStripComboBox)Reflect.Get(Bar, "ViewComboBox")).SelectedIndex = index;
        // Any index other than 0 or 1 is taken as the Rx node view.
        return Reflect.Get(MainView, index == 0 ? "MessageView" : index == 1 ? "SignalView" : "RxNodeView");
    }

    private static GridView Grid(object view)
    {
        return (GridView)Reflect.Get(Reflect.Get(view, "ViewControl"), "GridView");
    }

    private object Signal(string name)
    {
        // The object found by name in the model's signal list is also the row object that FindRow
        // locates in the grids.
        return ((IEnumerable)Reflect.Get(Model, "SignalList")).Cast<object>().Single(s => (string)Reflect.Get(s, "Name") == name);
    }

    [Fact]
    public void ViewComboShowsTheChosenGridAndTheToolbarNamesItsItems()
    {
        Open(false);
        // Toolbar texts are checked on the items themselves, including the grouping buttons None,
        // Message, Rx node and Mux.
        Assert.Equal(new[] { "Messages", "Signals", "Rx nodes" }, ((ToolStripComboBox)Reflect.Get(Bar, "ViewComboBox")).Items.Cast<string>().ToArray());
        Assert.Equal(new[] { "None", "Message", "Rx node", "Mux" }, new[] { "mButtonNone", "mButtonMessage", "mButtonRxNode", "mButtonMux" }.Select(n => ((ToolStripItem)Reflect.Get(Bar, n)).Text).ToArray());
        Assert.Equal("Reset signals", ((ToolStripItem)Reflect.Get(Bar, "ButtonResetSignals")).Text);
        Assert.Equal("Edit", ((ToolStripItem)Reflect.Get(Bar, "mDropDownEdit")).Text);
        object signals = ShowView(1);
        Panel panel = (Panel)Reflect.Get(Bar, "ViewPanel");
        // After each switch the view panel holds exactly one control, the chosen view's own.
        Assert.Same(Reflect.Get(signals, "ViewControl"), panel.Controls.Cast<Control>().Single());
        object nodes = ShowView(2);
        Assert.Same(Reflect.Get(nodes, "ViewControl"), panel.Controls.Cast<Control>().Single());
    }

    [Fact]
    public void GroupingMenuGroupsAndColumnsMenuHidesAColumn()
    {
        Open(false);
        object signals = ShowView(1);
        ToolStripDropDownButton grouping = (ToolStripDropDownButton)Reflect.Get(Bar, "GroupingDropDownView");
        ToolStripItem byMessage = (ToolStripItem)Reflect.Get(grouping, "mButtonMessage");
        // The drop-down's click handler is invoked directly with the Message item, and exactly one
        // column of the signal grid must end up at group index 0.
        Reflect.Call(grouping, "Control_DropDownItemClicked", grouping, new ToolStripItemClickedEventArgs(byMessage));
        Assert.Equal(1, Grid(signals).Columns.Cast<GridColumn>().Count(c => c.GroupIndex == 0));

        ToolStripDropDownButton columns = (ToolStripDropDownButton)Reflect.Get(Bar, "ColumnsDropDownView");
        ToolStripMenuItem first = columns.DropDownItems.OfType<ToolStripMenuItem>().First(i => ((GridColumn)Reflect.Get(i, "Column")).Visible);
        GridColumn column = (GridColumn)Reflect.Get(first, "Column");
        // The first item bound to a visible column is checked and then clicked, which must hide
        // that column.
        first.Checked = true;
        first.PerformClick();
        Assert.False(column.Visible);
    }

    [Fact]
    public void HeaderMenuRemovesTheColumnAndOpensTheFieldChooser()
    {
        Open(false);
        GridView grid = Grid(ShowView(1));
        GridColumn column = (GridColumn)grid.GridControl.Columns[0].Tag;
        DevExpress.XtraGrid.Menu.GridViewMenu menu = null;
        // The handler keeps the menu the grid is about to show, so its items can be clicked
        // afterwards.
        grid.PopupMenuShowing += (s, e) => menu = e.Menu;
        Rectangle header = grid.GridControl.GetColumnDisplayRectangle(0, false);
        // The right button is released at the middle of the first header, at half the header
        // height, which opens the header menu.
        Reflect.Call(grid.GridControl, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, header.X + header.Width / 2, grid.GridControl.ColumnHeadersHeight / 2, 0));

        // Single also fails if the menu has no such caption or more than one.
        menu.Items.Single(i => i.Caption == "Remove this column").OnClick();
        Assert.False(column.Visible);
        menu.Items.Single(i => i.Caption == "Field Chooser").OnClick();
        Assert.Equal("Columns", grid.CustomizationForm.Text);
        Assert.True(grid.CustomizationForm.Visible);
        // The customization form is closed here so it does not stay open after the test.
        grid.CustomizationForm.Close();
    }

    [Fact]
    public void RightClickOnAColumnHeaderOpensOnlyTheHeaderMenu()
    {
        Open(false);
        GridView grid = Grid(ShowView(1));
        int menus = 0;
        grid.PopupMenuShowing += (s, e) => menus++;
        Rectangle header = grid.GridControl.GetColumnDisplayRectangle(0, false);
        // The point is packed as for a window message, with y in the high word and x in the low
        // one. Division binds tighter than the shift, so half the header height is what gets
        // shifted: a height of 24 and x of 50 give (12 << 16) | 50.
        IntPtr point = (IntPtr)((grid.GridControl.ColumnHeadersHeight / 2 << 16) | (header.X + header.Width / 2));
        // The message goes through WndProc, so the control's own handling decides which menu
        // appears.
        Reflect.Call(grid.GridControl, "WndProc", Message.Create(grid.GridControl.Handle, 0x0205, IntPtr.Zero, point));

        // Exactly one menu is counted and the control's ContextMenuStrip has no source control, so
        // only the header menu was shown.
        Assert.Equal(1, menus);
        Assert.Null(grid.GridControl.ContextMenuStrip.SourceControl);
    }

    [Fact]
    public void CheckedRxNodeIsLoadedWithTheMessagesItReceives()
    {
        Open(true);
        var edit = (DevExpress.XtraEditors.CheckedComboBoxEdit)Reflect.Get(Reflect.Get(Bar, "NetworkComboBox"), "mCheckedComboBoxEdit");
        edit.ShowPopup();
        ContextMenuStrip list = Reflect.Get<ContextMenuStrip>(edit, "mPopupList");
        // The popup list is a private ContextMenuStrip; clicking Dashboard checks it before the
        // popup is closed.
        list.Items.Cast<ToolStripItem>().First(i => i.Text == "Dashboard").PerformClick();
        edit.ClosePopup();

        // Only Dashboard is in the Rx node list, and the messages stay the same two, sorted here
        // for a stable comparison.
        Assert.Equal(new[] { "Dashboard" }, ((IEnumerable)Reflect.Get(Model, "RxNodeList")).Cast<object>().Select(n => (string)Reflect.Get(n, "Name")).ToArray());
        Assert.Equal(new[] { "EngineData", "EngineStatus" }, ((IEnumerable)Reflect.Get(Model, "MessageList")).Cast<object>().Select(m => (string)Reflect.Get(m, "Name")).OrderBy(n => n).ToArray());
    }

    [Fact]
    public void RxNodesAreCheckedAndUncheckedInARowAndEachViewIsChosenAfter()
    {
        Open(true);
        var edit = (DevExpress.XtraEditors.CheckedComboBoxEdit)Reflect.Get(Reflect.Get(Bar, "NetworkComboBox"), "mCheckedComboBoxEdit");
        // Gateway is clicked twice, checking and then unchecking it, so only Dashboard and Engine
        // end up activated; each round first checks the edit is still in the window.
        foreach (string node in new[] { "Dashboard", "Gateway", "Engine", "Gateway" })
        {
            Assert.Same(mWindow, edit.TopLevelControl);
            edit.ShowPopup();
            Reflect.Get<ContextMenuStrip>(edit, "mPopupList").Items.Cast<ToolStripItem>().First(i => i.Text == node).PerformClick();
            edit.ClosePopup();
        }

        Assert.Equal(new[] { "Dashboard", "Engine" }, ((IEnumerable)Reflect.Get(Model, "NodeSelectionList")).Cast<object>().Where(n => (bool)Reflect.Get(n, "Activated")).Select(n => (string)Reflect.Get(n, "Name")).OrderBy(n => n).ToArray());
        // After the popups, the view combo and the Rx node view must still sit in the same window
        // and switch as before.
        Assert.Same(mWindow, ((ToolStripComboBox)Reflect.Get(Bar, "ViewComboBox")).ComboBox.TopLevelControl);
        Assert.Same(Reflect.Get(ShowView(2), "ViewControl"), ((Panel)Reflect.Get(Bar, "ViewPanel")).Controls.Cast<Control>().Single());
    }

    /// <summary>Presses the mouse on a signal's cell in the signal grid and lets it go, as a click does.</summary>
    private void ClickCell(object signals, string signal, string column)
    {
        GridView grid = Grid(signals);
        GridColumn gridColumn = (GridColumn)Reflect.Get(Reflect.Get(signals, "ViewControl"), column);
        // The DataGridView column is found by its Tag, the row by FindRow on the signal object,
        // and both the press and the release go to the cell's centre.
        Rectangle cell = grid.GridControl.GetCellDisplayRectangle(grid.GridControl.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == gridColumn).Index, grid.FindRow(Signal(signal)), false);
        var e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
        Reflect.Call(grid.GridControl, "OnMouseDown", e);
        Reflect.Call(grid.GridControl, "OnMouseUp", e);
    }

    [Fact]
    public void ClickOnAValueCellOpensItsEditor()
    {
        Open(false);
        object signals = ShowView(1);
        // A single press and release on EngineTemp's raw cell is enough to open an editor.
        ClickCell(signals, "EngineTemp", "RawColumn");
        Assert.NotNull(Grid(signals).ActiveEditor);
    }

    [Fact]
    public void KeyOnTheSymbolicCellTypesNothingAndThePickIsSentOnce()
    {
        Open(false);
        object signals = ShowView(1);
        GridView grid = Grid(signals);
        grid.FocusedRowHandle = grid.FindRow(Signal("Gear"));
        grid.FocusedColumn = (GridColumn)Reflect.Get(Reflect.Get(signals, "ViewControl"), "SymbolicValueColumn");
        // The key reaches the symbolic cell through OnKeyPress and leaves a combo editor open; the
        // count is taken after it, so only the pick below is measured.
        Reflect.Call(grid.GridControl, "OnKeyPress", new KeyPressEventArgs('F'));
        int before = mHelper.SentCount;

        var combo = (DevExpress.XtraEditors.ComboBoxEdit)grid.ActiveEditor;
        combo.ShowPopup();
        Reflect.Get<ContextMenuStrip>(combo, "mPopupList").Items.Cast<ToolStripItem>().Single(i => i.Text == "First").PerformClick();

        // Picking First sends exactly once.
        Assert.Equal(before + 1, mHelper.SentCount);
    }

    [Fact]
    public void RefusedSymbolicValueDoesNotStayInTheCell()
    {
        Open(false);
        object signals = ShowView(1);
        GridView grid = Grid(signals);
        var combo = (DevExpress.XtraEditors.ComboBoxEdit)EditCell(signals, "Gear", "SymbolicValueColumn");
        combo.ShowPopup();
        // The "-" entry is picked and the editor closed, and the cell must still show Neutral, the
        // value it had before.
        Reflect.Get<ContextMenuStrip>(combo, "mPopupList").Items.Cast<ToolStripItem>().Single(i => i.Text == "-").PerformClick();
        grid.HideEditor();

        Assert.Equal("Neutral", grid.GridControl.Rows[grid.FindRow(Signal("Gear"))].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.Tag == grid.FocusedColumn).FormattedValue);
    }

    /// <summary>Focuses a signal's cell in the signal grid and opens its editor.</summary>
    private DevExpress.XtraEditors.BaseEdit EditCell(object signals, string signal, string column)
    {
        GridView grid = Grid(signals);
        grid.FocusedRowHandle = grid.FindRow(Signal(signal));
        grid.FocusedColumn = (GridColumn)Reflect.Get(Reflect.Get(signals, "ViewControl"), column);
        // Row and column are focused before ShowEditor, which opens the editor on that cell.
        grid.ShowEditor();
        return grid.ActiveEditor;
    }

    [Fact]
    public void RawValueTypedInTheGridIsSentToTheNodeOnEnter()
    {
        Open(false);
        object signals = ShowView(1);
        EditCell(signals, "EngineTemp", "RawColumn").Text = "100";
        // Enter is sent through ProcessDialogKey, which closes the editor and sends the value.
        Reflect.Call(Grid(signals).GridControl, "ProcessDialogKey", Keys.Enter);

        Assert.Null(Grid(signals).ActiveEditor);
        // Raw 100 arrives as physical 60: the start raw value 40 resets to a physical 0, so the
        // physical value runs 40 below the raw one.
        Assert.Equal(60.0, mHelper.GetValue((Vector.COMdbLib.IMappedSignal)Reflect.Get(Signal("EngineTemp"), "DatabaseSignal")));
    }

    [Fact]
    public void RxNodeExpandsToItsSignalsAndAValueSetThereReachesTheNode()
    {
        Open(false);
        GridView nodes = Grid(ShowView(2));
        // A left release at x = 5 inside the first row expands that Rx node, and DoEvents lets the
        // detail view appear before it is read.
        Reflect.Call(nodes.GridControl, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, nodes.GridControl.GetRowDisplayRectangle(0, false).Y + 5, 0));
        Application.DoEvents();
        GridView signals = (GridView)nodes.GetDetailView(0, 0);
        // In the detail grid the raw column is found by its field name, RawValueString, not
        // through a view property.
        GridColumn raw = signals.Columns["RawValueString"];
        Rectangle cell = signals.GridControl.GetCellDisplayRectangle(signals.GridControl.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == raw).Index, signals.FindRow(Signal("EngineTemp")), false);
        var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
        Reflect.Call(signals.GridControl, "OnMouseDown", click);
        Reflect.Call(signals.GridControl, "OnMouseUp", click);
        signals.ActiveEditor.Text = "100";
        Reflect.Call(signals.GridControl, "ProcessDialogKey", Keys.Enter);

        // The value typed in the detail grid reaches the node just as it does from the signal
        // view.
        Assert.Equal(60.0, mHelper.GetValue((Vector.COMdbLib.IMappedSignal)Reflect.Get(Signal("EngineTemp"), "DatabaseSignal")));
    }

    [Fact]
    public void TabPastTheLastCellOfAnExpandedMessagesSignalsLeavesTheMessageRowAsItIs()
    {
        Open(false);
        GridView messages = Grid(ShowView(0));
        // The first message is expanded the same way, and focus goes to the symbolic cell of the
        // last row in its signal grid.
        Reflect.Call(messages.GridControl, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, messages.GridControl.GetRowDisplayRectangle(0, false).Y + 5, 0));
        GridView signals = (GridView)messages.GetDetailView(0, 0);
        signals.FocusedRowHandle = signals.RowCount - 1;
        signals.FocusedColumn = signals.Columns["colSymbolicValue"];
        signals.GridControl.Focus();
        DataGridViewCell master = messages.GridControl.CurrentCell;

        // Tab past that last cell must not move the master grid's current cell.
        Reflect.Call(signals.GridControl, "ProcessDialogKey", Keys.Tab);

        Assert.Same(master, messages.GridControl.CurrentCell);
    }

    [Fact]
    public void ResetSignalsShowsTheResetPhysValueInAnExpandedRxNode()
    {
        Open(false);
        object signalView = ShowView(1);
        EditCell(signalView, "EngineTemp", "RawColumn").Text = "100";
        // Raw 100 is set through the signal view first, so the expanded node shows physical 60
        // before the reset.
        Reflect.Call(Grid(signalView).GridControl, "ProcessDialogKey", Keys.Enter);
        GridView nodes = Grid(ShowView(2));
        Reflect.Call(nodes.GridControl, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, nodes.GridControl.GetRowDisplayRectangle(0, false).Y + 5, 0));
        GridView signals = (GridView)nodes.GetDetailView(0, 0);
        DataGridViewCell phys = signals.GridControl.Rows[signals.FindRow(Signal("EngineTemp"))].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.Tag == signals.Columns["PhysValueString"]);
        Assert.Equal("60", Convert.ToString(phys.Value));

        ((ToolStripItem)Reflect.Get(Bar, "ButtonResetSignals")).PerformClick();

        // The cell is looked up again after the reset, and the physical value must read 0.
        phys = signals.GridControl.Rows[signals.FindRow(Signal("EngineTemp"))].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.Tag == signals.Columns["PhysValueString"]);
        Assert.Equal("0", Convert.ToString(phys.Value));
    }

    [Fact]
    public void SymbolicColumnShowsTheValueTextAndAPickedEntryIsSentToTheNode()
    {
        Open(false);
        object signals = ShowView(1);
        GridView grid = Grid(signals);
        GridColumn symbolic = (GridColumn)Reflect.Get(Reflect.Get(signals, "ViewControl"), "SymbolicValueColumn");
        // The symbolic column shows the value text for Gear's current value, Neutral.
        Assert.Equal("Neutral", Convert.ToString(grid.GetRowCellValue(grid.FindRow(Signal("Gear")), symbolic)));

        var combo = (DevExpress.XtraEditors.ComboBoxEdit)EditCell(signals, "Gear", "SymbolicValueColumn");
        combo.ShowPopup();
        Reflect.Get<ContextMenuStrip>(combo, "mPopupList").Items.Cast<ToolStripItem>().Single(i => i.Text == "First").PerformClick();

        // Picking First sends Gear the value 1.0 through the helper.
        Assert.Equal(1.0, mHelper.GetValue((Vector.COMdbLib.IMappedSignal)Reflect.Get(Signal("Gear"), "DatabaseSignal")));
    }

    [Fact]
    public void UpdateButtonSendsTheMessagesSignalsAsOneGroup()
    {
        Open(false);
        object messages = ShowView(0);
        GridView grid = Grid(messages);
        object engineData = ((IEnumerable)Reflect.Get(Model, "MessageList")).Cast<object>().Single(m => (string)Reflect.Get(m, "Name") == "EngineData");
        // The focused row is matched by its row object, so the lookup does not depend on row
        // order.
        grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).First(r => grid.GetRow(r) == engineData);
        int before = mHelper.SentCount;

        // The button handler is called directly with null sender and arguments and acts on the
        // focused message.
        Reflect.Call(messages, "Update_ButtonClick", null, null);

        // EngineData has two signals, EngineSpeed and EngineTemp, so one press sends two values;
        // EngineSpeed goes out as 0.
        Assert.Equal(before + 2, mHelper.SentCount);
        Assert.Equal(0.0, mHelper.GetValue((Vector.COMdbLib.IMappedSignal)Reflect.Get(Signal("EngineSpeed"), "DatabaseSignal")));
    }

    [Fact]
    public void UpdateButtonOfAnExpandedMessageSendsItsSignals()
    {
        Open(false);
        object messages = ShowView(0);
        GridView grid = Grid(messages);
        DataGridView control = grid.GridControl;
        // the row header's click expands the first message to its signals; a click on its update cell opens the button
        Reflect.Call(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, control.GetRowDisplayRectangle(0, false).Y + 5, 0));
        Application.DoEvents();
        GridColumn update = (GridColumn)Reflect.Get(Reflect.Get(messages, "ViewControl"), "GroupUpdateColumn");
        // A press at the centre of the update cell of row 0, measured with the template row
        // height, opens the cell's button editor.
        Rectangle cell = control.GetCellDisplayRectangle(control.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == update).Index, 0, false);
        Reflect.Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + control.RowTemplate.Height / 2, 0));
        int before = mHelper.SentCount;

        // a click on the right end of the cell, where its button stands, goes to the control under the pointer
        Control editor = grid.ActiveEditor;
        Point point = new Point(editor.Width - 4, control.RowTemplate.Height / 2);
        Control child = editor.GetChildAtPoint(point);
        // The point lies 4 pixels left of the editor's right edge; it is shifted into a child's
        // coordinates when a child is there, and the press goes to the editor itself when none is.
        Reflect.Call(child ?? editor, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, point.X - (child?.Left ?? 0), point.Y - (child?.Top ?? 0), 0));

        // Pressing the button sends the message's two signals.
        Assert.Equal(before + 2, mHelper.SentCount);
    }

    [Fact]
    public void DraggedSignalGoesOutAsASymbol()
    {
        Open(false);
        // VDataExchangeServer is not public, so its type and its static DragSignalData are found
        // by reflection.
        Type server = typeof(VMainApplication).Assembly.GetType("ZenraRo.NodeSignalPanel.VDataExchangeServer");
        // The list is built as a List of the signal's own type so it matches the rows the method
        // takes.
        IList rows = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(Signal("Gear").GetType()));
        rows.Add(Signal("Gear"));
        server.GetMethod("DragSignalData", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new[] { rows, Model });

        // The last drag data is read in the list format, and its one item names the signal and the
        // message that carries it.
        var list = (JaldaNex.DataExchange.ExchangeDataList)JaldaNex.DataExchange.DragAndDrop.LastDragData.GetData("JaldaNex.DataExchange.List");
        JaldaNex.SymbolSelectionItem item = list.Items.Single();
        Assert.Equal("Gear", item.SignalName);
        Assert.Equal("EngineStatus", item.MessageName);
    }

    [Fact]
    public void SavedPanelRestoresItsViewAndGrouping()
    {
        Open(false);
        object signals = ShowView(1);
        ToolStripDropDownButton grouping = (ToolStripDropDownButton)Reflect.Get(Bar, "GroupingDropDownView");
        // The signal view is grouped by message before saving, so both the current view and the
        // grouping must come back.
        Reflect.Call(grouping, "Control_DropDownItemClicked", grouping, new ToolStripItemClickedEventArgs((ToolStripItem)Reflect.Get(grouping, "mButtonMessage")));

        VMainApplication loaded = HostPart.SaveAndLoad(mPanel);
        try
        {
            // The loaded panel is given the same helper and updated before its control is read.
            loaded.NodeSignalPanelHelper = mHelper;
            loaded.Update();
            Assert.NotNull(loaded.Control);
            object view = Reflect.Get(loaded, "mMainView");
            // mCurrentView 1 is the signal view, and its grouping must read Message.
            Assert.Equal(1, Convert.ToInt32(Reflect.Get(view, "mCurrentView")));
            Assert.Equal("Message", Reflect.Get(Reflect.Get(view, "SignalView"), "Grouping").ToString());
        }
        finally
        {
            // The loaded panel is disposed in finally so it is freed even when an assertion fails;
            // the original panel is freed by Dispose.
            loaded.Dispose();
        }
    }
}
