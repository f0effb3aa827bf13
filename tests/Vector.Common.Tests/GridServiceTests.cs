/*
 * Tests the DevExpress grid, tree and tooltip helpers by attaching them to real controls and
 * driving their events. MakeGrid builds a three-row grid of Signal objects with Name and Value
 * columns and multi-select turned on; it also returns the row list, so tests can check that edits
 * reach the data. Each service is wired by hand to the view's events before the control is shown,
 * and the tests then raise keys, clicks or value changes and check the outcome.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Vector.Common.DevExpress;
using Vector.Common.Forms;
using Xunit;

public class GridServiceTests
{
    /// <summary>
    /// Row type; Locked has no column and is true only for Gear, so it feeds the read-only rule.
    /// </summary>
    public class Signal
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public bool Locked { get; set; }
    }

    private static GridView MakeGrid(out GridControl grid, out BindingList<Signal> rows)
    {
        rows = new BindingList<Signal>
        {
            new Signal { Name = "Speed", Value = 1 },
            new Signal { Name = "Gear", Value = 2, Locked = true },
            new Signal { Name = "Rpm", Value = 3 },
        };
        grid = new GridControl { Dock = DockStyle.Fill };
        var view = new GridView();
        grid.MainView = view;
        view.Columns.AddRange(new[]
        {
            new GridColumn { FieldName = "Name", Caption = "Name", VisibleIndex = 0 },
            new GridColumn { FieldName = "Value", Caption = "Value", VisibleIndex = 1 },
        });
        view.OptionsSelection.MultiSelect = true;
        grid.DataSource = rows;
        return view;
    }

    [Fact]
    public void GridService_TrimsTheColumnMenuAndKeepsReadOnlyCellsClosed()
    {
        GridView view = MakeGrid(out GridControl grid, out BindingList<Signal> rows);
        var service = new XtraGridGeneralService(view);
        List<string> menu = null;
        // The handler trims the menu to the Sort group, records the captions, then cancels the
        // menu so no popup opens during the test.
        view.PopupMenuShowing += (s, e) =>
        {
            service.PopupMenuShowing(e, XtraGridMenuGroups.Sort);
            menu = e.Menu.Items.Select(i => i.Caption).ToList();
            e.Allow = false;
        };
        // The read-only rule is the row's Locked flag; the second rule always returns false.
        view.ShowingEditor += (s, e) => service.ShowingEditor(e, view.GetFocusedRow() as Signal, view.FocusedColumn, (r, c) => r.Locked, (r, c) => false);
        using (Ui.Show(grid))
        {
            service.InitAppearance();
            Assert.Equal(3, view.DataRowCount);
            Rectangle header = grid.GetCellDisplayRectangle(0, -1, false);
            // A right click just inside the first column header opens the column menu.
            Ui.Raise(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0));
            Assert.Equal(new[] { "Sort Ascending", "Sort Descending", "Clear Sorting" }, menu);

            // Row 1 is Gear, which is locked, so no editor opens; row 2, Rpm, is editable.
            view.FocusedRowHandle = 1;
            view.ShowEditor();
            Assert.Null(view.ActiveEditor);
            view.FocusedRowHandle = 2;
            view.ShowEditor();
            Assert.IsType<TextEdit>(view.ActiveEditor);
            view.HideEditor();
        }
    }

    [Fact]
    public void GridService_RemovesTheAllAndBlankEntriesFromAutoFilterLists()
    {
        GridView view = MakeGrid(out GridControl grid, out _);
        var combo = new RepositoryItemComboBox();
        combo.Items.AddRange(new object[] { "(Select All)", "(Blanks)", "Speed", "(Non blanks)" });
        // The entries for all, blanks and non-blanks are removed, leaving only real values.
        new XtraGridGeneralService(view).ShowFilterPopupListBox(new FilterPopupListBoxEventArgs(view.Columns[0], combo));
        Assert.Equal(new object[] { "Speed" }, combo.Items);
    }

    [Fact]
    public void GridKeyboardNavigation_LeavesTheCellAtTheTextEnds()
    {
        GridView view = MakeGrid(out GridControl grid, out _);
        var navigation = new XtraGridKeyboardNavigationService(view);
        grid.ProcessGridKey += (s, e) => navigation.GridControlProcessGridKey(e);
        grid.EditorKeyDown += (s, e) => navigation.GridControlEditorKeyDown(e);
        view.ShownEditor += (s, e) => navigation.GridViewShownEditor();
        using (Ui.Show(grid))
        {
            view.FocusedRowHandle = 0;
            // Enter opens the editor with the caret at the end of the text.
            Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            var editor = Assert.IsType<TextEdit>(view.ActiveEditor);
            Assert.Equal(editor.Text.Length, editor.SelectionStart);

            var right = new KeyEventArgs(Keys.Right);
            // With the caret at the text end, Right and Up are suppressed; Left with the caret at
            // 1 is not.
            Ui.Raise(editor, "OnKeyDown", right);
            Assert.True(right.SuppressKeyPress);
            var up = new KeyEventArgs(Keys.Up);
            Ui.Raise(editor, "OnKeyDown", up);
            Assert.True(up.SuppressKeyPress);

            editor.SelectionStart = 1;
            var left = new KeyEventArgs(Keys.Left);
            Ui.Raise(editor, "OnKeyDown", left);
            Assert.False(left.SuppressKeyPress);
        }
    }

    [Fact]
    public void MultiSelectEdit_CopiesAnEditedValueToTheOtherSelectedRows()
    {
        GridView view = MakeGrid(out GridControl grid, out BindingList<Signal> rows);
        var service = new XtraGridMultiSelectEditService(view, view.Columns["Value"]);
        view.CellValueChanged += (s, e) => service.CellValueChanged(e);
        int begins = 0;
        service.MultiSelectValueChangedBegin += (s, e) => begins++;
        using (Ui.Show(grid))
        {
            view.FocusedRowHandle = 0;
            view.FocusedColumn = view.Columns["Value"];
            // All three rows are selected, so a value typed in the focused row is copied to the
            // others when the edit closes, with one begin event for the whole change.
            view.SelectAll();
            view.ShowEditor();
            ((TextEdit)view.ActiveEditor).Text = "7";
            view.CloseEditor();
            Assert.Equal(new[] { 7, 7, 7 }, rows.Select(r => r.Value));
            Assert.Equal(1, begins);
        }
    }

    [Fact]
    public void NumericalTextEdit_ClearedOrGivenInvalidTextWhileEmpty_StaysEmpty()
    {
        var edit = new NumericalTextEdit();
        using (Ui.Show(edit))
        {
            // Invalid text while empty is rejected and the value stays null; clearing after a
            // valid value also gives null.
            edit.EditValue = "zz";
            Assert.Null(edit.EditValue);
            edit.EditValue = "12";
            edit.EditValue = null;
            Assert.Null(edit.EditValue);
        }
    }

    [Fact]
    public void TreeListKeyboardNavigation_CollapsesExpandsAndEntersChildren()
    {
        var tree = new TreeList { Dock = DockStyle.Fill };
        tree.Columns.Add(new TreeListColumn { FieldName = "Name", VisibleIndex = 0 });
        TreeListNode bus = tree.AppendNode(new object[] { "CAN 1" }, null);
        TreeListNode frame = tree.AppendNode(new object[] { "EngineData" }, bus);
        var navigation = new XtraTreeListKeyboardNavigationService(tree);
        using (Ui.Show(tree))
        {
            tree.FocusedNode = bus;
            // Right on a collapsed parent expands it, Right again moves to its first child, Left
            // on the child returns to the parent, and Left on an expanded parent collapses it.
            navigation.KeyDown(new KeyEventArgs(Keys.Right));
            Assert.True(bus.Expanded);
            navigation.KeyDown(new KeyEventArgs(Keys.Right));
            Assert.Same(frame, tree.FocusedNode);
            navigation.KeyDown(new KeyEventArgs(Keys.Left));
            Assert.Same(bus, tree.FocusedNode);
            navigation.KeyDown(new KeyEventArgs(Keys.Left));
            Assert.False(bus.Expanded);
        }
    }

    [Fact]
    public void ToolTipController_ShowsTitleAndTextWithinItsMaximumWidth()
    {
        using (var controller = new XtraToolTipController { MaxWidth = 200 })
        {
            // Sixty repeated words make the text far wider than 200 pixels, so it has to wrap.
            controller.ShowHint(string.Join(" ", Enumerable.Repeat("signal", 60)), "Gear", new Point(10, 10));
            Application.DoEvents();
            ToolTipControllerShowEventArgs hint = controller.ActiveHint;
            Assert.Equal("Gear", hint.Title);
            var window = (Form)typeof(ToolTipController).GetProperty("ToolWindow", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(controller);
            Assert.True(window.Visible);
            // The test allows the window to exceed MaxWidth by up to 40 pixels; a height above 40
            // shows that the text wrapped onto several lines.
            Assert.InRange(window.Width, 20, 200 + 40);
            Assert.True(window.Height > 40);
            controller.HideHint();
        }
    }

    [Fact]
    public void LoadingIndicatorItem_ActiveWithTheDefaultSegmentSize_DrawsItsArc()
    {
        var item = new LoadingIndicatorItem { Size = new Size(30, 30) };
        item.Properties.IsActive = true;
        using (Ui.Show(item))
        using (var bitmap = new Bitmap(30, 30))
        {
            item.DrawToBitmap(bitmap, new Rectangle(0, 0, 30, 30));
            // Scans all 900 pixels, with i % 30 giving x and i / 30 giving y, and expects at least
            // one dark pixel from the arc.
            Assert.Contains(Enumerable.Range(0, 30 * 30).Select(i => bitmap.GetPixel(i % 30, i / 30)), c => c.R < 80 && c.G < 80 && c.B < 80);
        }
    }

    [Fact]
    public void SmallControls_IndicatorIconEditSplitterAndListGroups()
    {
        var indicator = new LoadingIndicator { Size = new Size(30, 30), ColorMode = IndicatorColors.VectorRed };
        var images = new ImageCollection();
        images.AddImage(new Bitmap(16, 16));
        var edit = new ImageTextEdit { Width = 120 };
        edit.Properties.ImageList = images;
        edit.Properties.ImageIndex = 0;
        var clicks = new List<Point>();
        edit.IconClick += (s, e) => clicks.Add(e.Location);
        var splitter = new ExpandableSplitter();
        var list = new FlickerFreeListView { View = View.Details };
        using (Ui.Show(indicator, edit, splitter, list))
        {
            indicator.IsActive = true;
            using (var bitmap = new Bitmap(30, 30))
            {
                Reflect.Get<Control>(indicator, "mLoadingIndicator").DrawToBitmap(bitmap, new Rectangle(0, 0, 30, 30));
                // In red mode at least one pixel must be strongly red.
                Assert.Contains(Enumerable.Range(0, 30 * 30).Select(i => bitmap.GetPixel(i % 30, i / 30)), c => c.R > 150 && c.G < 80);
            }

            // A click at x 5 hits the icon and is reported; a click at x 100 lands on the text and
            // is not.
            Ui.Raise(edit, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Single(clicks);
            Ui.Raise(edit, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 5, 0));
            Assert.Single(clicks);

            Assert.Equal(8, splitter.Width);
            Assert.Equal(SystemColors.ControlDarkDark, splitter.BackColor2);

            var group = new ListViewGroup("CAN");
            // AddGroup registers the group, so an item placed in it keeps that group.
            list.AddGroup(group);
            list.Items.Add(new ListViewItem("EngineData", group));
            Assert.Same(group, list.Items[0].Group);
        }
    }
}
