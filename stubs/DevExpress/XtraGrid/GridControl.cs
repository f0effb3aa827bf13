// Stand-in for DevExpress.XtraGrid.GridControl (third-party DevExpress): a DataGridView that shows the rows of its
// DataSource through its MainView (a GridView) and passes keys, mouse, focus and painting on to the view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class GridControl : DevExpress.XtraEditors.Container.EditorContainer
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        private BaseView mMainView;
        private object mDataSource;
        private IBindingList mBindingList;
        private bool mFilling;
        private bool mListEmptied;
        private bool mSettling;
        private bool mSelectionChanged;
        private bool mFocusChanged;
        private int mLastRowHandle = InvalidRowHandle;
        private object mLastRow;
        private GridColumn mLastColumn;
        private BaseView mFocusedView;
        private GridControl mDetailGrid;
        private object mExpandedRow;
        private int mDetailRow = -1;
        private Keys mLastKeyData;
        private bool mEscapeRaised;
        private Point mPressLocation;
        private object mPressRow;
        private GridColumn mPressColumn;
        private object mPressValue;
        private object mSelectAloneRow;
        private DataGridViewCell mSelectFromCell;
        private bool mCellsDragged;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            EditMode = DataGridViewEditMode.EditProgrammatically;
        }

        /// <summary>Raised for a key pressed on the grid before the view handles it, and in the open cell editor before the editor does.</summary>
        public event KeyEventHandler ProcessGridKey;

        /// <summary>Raised for a key pressed in the open cell editor.</summary>
        public event KeyEventHandler EditorKeyDown;

        public BaseView MainView
        {
            get { return mMainView; }
            set
            {
                mMainView = value;
                if (value != null && value.GridControl != this)
                {
                    value.GridControl = this;
                }
                if (value != null && !ViewCollection.Contains(value))
                {
                    ViewCollection.Add(value);
                }
            }
        }

        /// <summary>The view last clicked: the main view or the expanded row's detail view.</summary>
        public BaseView FocusedView => mFocusedView ?? mMainView;

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        /// <summary>The grid row that shows the view's new-item row; -1 where none is shown.</summary>
        internal int NewItemRowIndex { get; private set; } = -1;

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public new object DataSource
        {
            get { return mDataSource; }
            set
            {
                if (mBindingList != null)
                {
                    mBindingList.ListChanged -= BindingList_ListChanged;
                }
                mDataSource = value;
                mListEmptied = false;
                mBindingList = DataList as IBindingList;
                if (mBindingList != null)
                {
                    mBindingList.ListChanged += BindingList_ListChanged;
                }
                (mMainView as ColumnView)?.RefreshData();
                (mMainView as ColumnView)?.RaiseDataSourceChanged();
            }
        }

        /// <summary>The rows of the DataSource as a list.</summary>
        public IList DataList
        {
            get
            {
                if (mDataSource is IListSource source)
                {
                    return source.GetList();
                }
                if (mDataSource is IList list)
                {
                    return list;
                }
                return (mDataSource as IEnumerable)?.Cast<object>().ToList();
            }
        }

        public void RefreshDataSource()
        {
            (mMainView as ColumnView)?.RefreshData();
        }

        internal void RaiseEditorKeyDown(KeyEventArgs e)
        {
            ProcessGridKey?.Invoke(this, e);
            if (!e.Handled)
            {
                EditorKeyDown?.Invoke(this, e);
            }
        }

        internal void FillFromView(ColumnView view, List<object> rows)
        {
            if (view != mMainView)
            {
                return;
            }
            mFilling = true;
            // the focused data row keeps the focus where the fill moves it (found again by its object)
            int lastRow = mLastRow != null ? rows.IndexOf(mLastRow) : -1;
            int rowIndex = lastRow >= 0 ? view.GridRowOf(lastRow) : CurrentCell?.RowIndex ?? 0;
            // a group row keeps no focus over a fill: its first data row takes it, as the first row of a new list does
            int focused = view.RowHandleAt(rowIndex);
            rowIndex = view is GridView grouped && grouped.IsGroupRow(focused) ? view.GridRowOf(grouped.GetDataRowHandleByGroupRowHandle(focused)) : rowIndex;
            // with no current cell (a first fill, an emptied list), or one on a column that cannot take the focus (put there by a fill that
            // showed no column that can, or by the base grid's move to column 0 as its window is made), the first column that can takes it
            int columnIndex = CurrentCell != null && (CurrentCell.OwningColumn.Tag as GridColumn)?.OptionsColumn.AllowFocus != false ? CurrentCell.ColumnIndex
                : Math.Max(0, view.VisibleColumns.FindIndex(c => c.OptionsColumn.AllowFocus));
            // the selected data rows are selected again after the fill, as the focused row is (found again by their objects), and
            // so are selected cells of data rows in cell selection
            List<object> selected = SelectedDataRows();
            var selectedCells = SelectedCells.Cast<DataGridViewCell>().Where(c => SelectionMode == DataGridViewSelectionMode.CellSelect && Rows[c.RowIndex].Tag != null)
                .Select(c => Tuple.Create(Rows[c.RowIndex].Tag, Columns[c.ColumnIndex].Tag)).ToList();
            // a list that its owner emptied and fills again had data rows: its refill is no first fill
            bool hadDataRows = mListEmptied || Rows.Cast<DataGridViewRow>().Any(r => r.Tag != null);
            SuspendLayout();
            Rows.Clear();
            Columns.Clear();
            NewItemRowIndex = -1;
            // columns are filled in once all are there (Mono's fill sizing throws on a narrow grid's first column)
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            List<GridColumn> columns = view.VisibleColumns;
            foreach (GridColumn column in columns)
            {
                DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemCheckEdit ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : "";
                gridColumn.Tag = column;
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.MaxWidth > 0 ? Math.Min(column.Width, column.MaxWidth) : column.Width);
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                gridColumn.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                if (column.OptionsColumn.FixedWidth)
                {
                    gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
                Columns.Add(gridColumn);
            }
            if (view is GridView gridView)
            {
                RowHeadersVisible = gridView.OptionsView.ShowIndicator || DetailLevel != null;
                ColumnHeadersVisible = gridView.OptionsView.ShowColumnHeaders;
                MultiSelect = gridView.OptionsSelection.MultiSelect;
                SelectionMode = gridView.IsCellSelection ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                AllowUserToOrderColumns = gridView.OptionsCustomization.AllowColumnMoving;
                AutoSizeColumnsMode = gridView.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                AutoSizeRowsMode = gridView.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
                if (gridView.OptionsView.EnableAppearanceEvenRow && !gridView.Appearance.EvenRow.BackColor.IsEmpty)
                {
                    AlternatingRowsDefaultCellStyle.BackColor = gridView.Appearance.EvenRow.BackColor;
                }
                if (!gridView.Appearance.HorzLine.BackColor.IsEmpty)
                {
                    GridColor = gridView.Appearance.HorzLine.BackColor;
                }
            }
            if (Columns.Count > 0)
            {
                for (int gridRow = 0; gridRow < view.ShownRowCount; gridRow++)
                {
                    int rowHandle = view.RowHandleAt(gridRow);
                    Rows[Rows.Add(rowHandle < 0 ? new object[columns.Count] : columns.Select(c => view.GetRowCellValue(rowHandle, c)).ToArray())].Tag = view.GetRow(rowHandle);
                }
                ShowDetail(view, mExpandedRow != null ? rows.IndexOf(mExpandedRow) : -1);
                // the new-item row follows the data rows where the view asks for it there and the list takes new items
                if (view is GridView newRowView && newRowView.OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom && mBindingList != null && mBindingList.AllowNew)
                {
                    NewItemRowIndex = Rows.Add();
                }
                if (Rows.Count > 0)
                {
                    CurrentCell = Rows[Math.Min(rowIndex, Rows.Count - 1)].Cells[Math.Min(columnIndex, Columns.Count - 1)];
                }
                // the current-cell move selects the focused row: where the grid showed rows and several may be selected, only the
                // rows selected before stay selected (a first fill selects the focused row, as the base grid does)
                if (hadDataRows && MultiSelect)
                {
                    base.ClearSelection();
                }
                foreach (DataGridViewRow gridRow in Rows.Cast<DataGridViewRow>().Where(r => selected.Contains(r.Tag)))
                {
                    gridRow.Selected = true;
                }
                foreach (DataGridViewCell cell in Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => selectedCells.Contains(Tuple.Create(c.OwningRow.Tag, c.OwningColumn.Tag))))
                {
                    cell.Selected = true;
                }
            }
            ResumeLayout();
            mFilling = false;
            mListEmptied = hadDataRows && !Rows.Cast<DataGridViewRow>().Any(r => r.Tag != null);
            RaiseFocusChanges();
            // selected rows that the fill did not keep (gone from the list) or that it selected (the focused row of a first fill) are a
            // selection change, raised once the fill has settled
            List<object> selectedAfter = SelectedDataRows();
            if (selected.Except(selectedAfter).Any() || selectedAfter.Except(selected).Any())
            {
                (mMainView as ColumnView)?.RaiseSelectionChanged();
            }
        }

        /// <summary>The data rows of the selected grid rows.</summary>
        private List<object> SelectedDataRows()
        {
            return Rows.Cast<DataGridViewRow>().Where(r => r.Selected && r.Tag != null).Select(r => r.Tag).ToList();
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (!mFilling)
            {
                RaiseFocusChanges();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            mLastKeyData = e.KeyData;
            ProcessGridKey?.Invoke(this, e);
            // an Escape that ProcessDialogKey raised on the view and nobody took is not raised again
            if (!e.Handled && !(mEscapeRaised && e.KeyCode == Keys.Escape))
            {
                mMainView?.RaiseKeyDown(e);
            }
            mEscapeRaised = false;
            if (!e.Handled && mMainView is ColumnView view && view.ActiveEditor == null && (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter))
            {
                view.ShowEditor();
                e.Handled = view.ActiveEditor != null;
            }
            // the base grid's keys change the selection row by row (Ctrl+A selects every row, a move clears a multi-row selection)
            if (!e.Handled)
            {
                Settle(() => base.OnKeyDown(e));
            }
        }

        /// <summary>Enter, Escape and Tab in the open cell editor are the editor's keys (the base grid would move to the next row or cell, the form would press its Cancel button).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData == Keys.Enter || keyData == Keys.Escape) && mMainView is ColumnView view && view.ActiveEditor != null)
            {
                view.ActiveEditor.SendKey(new KeyEventArgs(keyData));
                return true;
            }
            // Escape with no editor open goes to the view's KeyDown first; only an unhandled one goes on to the form
            if (keyData == Keys.Escape && mMainView != null)
            {
                KeyEventArgs e = new KeyEventArgs(keyData);
                mMainView.RaiseKeyDown(e);
                if (e.Handled || base.ProcessDialogKey(keyData))
                {
                    return true;
                }
                mEscapeRaised = true;
                return false;
            }
            // Tab in the open editor goes to the editor's key handlers, then posts and closes it (a refused value keeps it open);
            // the focus moves on to the next cell, or to the next control where the view does not use the Tab key
            if ((keyData & ~Keys.Shift) == Keys.Tab && mMainView is ColumnView tabView)
            {
                if (tabView.ActiveEditor != null)
                {
                    KeyEventArgs e = new KeyEventArgs(keyData);
                    tabView.ProcessEditorKey(e);
                    if (e.Handled || tabView.ActiveEditor != null)
                    {
                        return true;
                    }
                }
                // the base grid hands a standard Tab on to the form, which moves the focus to the next control; so does a Tab that
                // the expanded row's detail grid handed on past its last cell (moving this grid's row would leave the keys in the detail grid)
                StandardTab = tabView is GridView tabGridView && !tabGridView.OptionsNavigation.UseTabKey || mDetailGrid?.ContainsFocus == true;
                // a view that uses the Tab key moves on to the next (previous) cell of a column that can take the focus (the base
                // grid stops on every column), on to the next (previous) row; past the last one the Tab goes on to the form
                if (!StandardTab && CurrentCell != null)
                {
                    List<DataGridViewCell> cells = Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>().OrderBy(c => c.OwningColumn.DisplayIndex))
                        .Where(c => c == CurrentCell || (c.OwningColumn.Tag as GridColumn)?.OptionsColumn.AllowFocus != false).ToList();
                    int next = cells.IndexOf(CurrentCell) + ((keyData & Keys.Shift) == 0 ? 1 : -1);
                    if (next >= 0 && next < cells.Count)
                    {
                        CurrentCell = cells[next];
                        return true;
                    }
                    StandardTab = true;
                }
            }
            bool processed = base.ProcessDialogKey(keyData);
            // Mono's ToolStrip, selected by that Tab, highlights its first item but leaves the focus here: the ToolStrip takes it
            if (StandardTab && (keyData & ~Keys.Shift) == Keys.Tab && ContainsFocus && FindForm() is Form form)
            {
                Control next = this;
                do
                {
                    next = form.GetNextControl(next, (keyData & Keys.Shift) == 0);
                }
                while (next != null && (Contains(next) || !next.CanSelect || !next.TabStop));
                (next as ToolStrip)?.Focus();
            }
            return processed;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            mMainView?.RaiseKeyPress(e);
            if (!e.Handled && !char.IsControl(e.KeyChar) && mMainView is ColumnView view && view.ActiveEditor == null)
            {
                view.ShowEditor();
                if (view.ActiveEditor is TextEdit textEdit && !textEdit.MaskBox.ReadOnly)
                {
                    // the opening key is the editor's first key: its key down, then its character
                    textEdit.SendKey(new KeyEventArgs(mLastKeyData));
                    textEdit.Text = e.KeyChar.ToString();
                    textEdit.SelectionStart = textEdit.Text.Length;
                    e.Handled = true;
                }
            }
            if (!e.Handled)
            {
                base.OnKeyPress(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            mPressLocation = e.Location;
            mSelectAloneRow = null;
            mSelectFromCell = null;
            mCellsDragged = false;
            (Parent as GridControl ?? this).FocusView(mMainView);
            var gridView = mMainView as GridView;
            GridHitInfo hit = gridView?.CalcHitInfo(e.Location);
            bool wasFocused = hit != null && hit.InRowCell && hit.RowHandle == gridView.FocusedRowHandle && hit.Column == gridView.FocusedColumn;
            // a left press on a row cell is noted with the cell's value until the click ends (see PassPressTo)
            mPressRow = hit != null && hit.InRowCell && e.Button == MouseButtons.Left ? gridView.GetRow(hit.RowHandle) : null;
            mPressColumn = hit?.Column;
            mPressValue = mPressRow != null ? gridView.GetRowCellValue(hit.RowHandle, hit.Column) : null;
            gridView?.CloseEditor();
            DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
            mMainView?.RaiseMouseDown(args);
            if (args.Handled)
            {
                return;
            }
            DataGridViewCell pressedCell = gridView != null && gridView.IsCellSelection && hit.InRowCell ? Rows[gridView.GridRowOf(hit.RowHandle)].Cells[gridView.GridColumnIndex(hit.Column)] : null;
            bool pressedCellSelected = pressedCell != null && pressedCell.Selected;
            // a right click on a selected row (a selected cell in cell selection) keeps the selection for the row menu (Mono's base grid
            // selects the clicked row or cell alone)
            if (gridView != null && e.Button == MouseButtons.Right && (gridView.IsRowSelected(hit.RowHandle) || pressedCellSelected))
            {
                return;
            }
            // a plain left press on a row of a multi-selection keeps the selection until the mouse up (a drag takes the selected rows)
            List<object> kept = gridView != null && e.Button == MouseButtons.Left && ModifierKeys == Keys.None && hit.RowHandle >= 0 && gridView.SelectedRowsCount > 1 && gridView.IsRowSelected(hit.RowHandle) ? SelectedDataRows() : null;
            Settle(() => base.OnMouseDown(e));
            // in cell selection a left press with Ctrl adds the cell to the selection or takes it out (Mono's base grid leaves it as it was)
            if (pressedCell != null && e.Button == MouseButtons.Left && (ModifierKeys & Keys.Control) != 0)
            {
                Settle(() => pressedCell.Selected = !pressedCellSelected);
            }
            // a press with Ctrl or Shift held changes the selection only: it opens no editor
            if (gridView != null && hit.InRowCell && e.Button == MouseButtons.Left && (ModifierKeys & (Keys.Control | Keys.Shift)) == 0)
            {
                EditorShowMode mode = gridView.OptionsBehavior.EditorShowMode;
                // the default mode (the grid selects whole rows) opens a check editor and a button editor pressed on a button on the press, other editors on a press on the focused cell
                bool check = mode == EditorShowMode.Default && (gridView.GetRowCellRepositoryItem(hit.RowHandle, hit.Column) is RepositoryItemCheckEdit
                    || gridView.GetViewInfo().GetGridCellInfo(hit) is GridCellInfo cell && cell.ViewInfo.CalcHitInfo(new Point(e.X - cell.Bounds.X, e.Y - cell.Bounds.Y)).HitTest == DevExpress.XtraEditors.ViewInfo.EditHitTest.Button);
                if (mode == EditorShowMode.MouseDown || ((mode == EditorShowMode.MouseDownFocused || mode == EditorShowMode.Default) && wasFocused) || check)
                {
                    gridView.ShowEditorByMouse();
                }
            }
            // where the press opened no editor, the base grid's selection of the pressed row alone waits for the mouse up
            if (kept != null && gridView.ActiveEditor == null)
            {
                Settle(() => Rows.Cast<DataGridViewRow>().Where(r => kept.Contains(r.Tag)).ToList().ForEach(r => r.Selected = true));
                mSelectAloneRow = gridView.GetRow(hit.RowHandle);
            }
            // in cell selection, a plain left press on a cell that opened no editor starts a drag that selects cells (see OnMouseMove)
            if (gridView != null && gridView.IsCellSelection && hit.InRowCell && e.Button == MouseButtons.Left && ModifierKeys == Keys.None && gridView.ActiveEditor == null)
            {
                mSelectFromCell = CurrentCell;
            }
        }

        /// <summary>
        /// The press of the click going on is the editor's, once, where the editor was opened for the pressed cell (by the grid, the
        /// part or ShowEditorByMouse) and the cell still holds its value at the press: a check editor toggles, a button editor's
        /// button under it is pressed. A cell that the part's own press handler already changed keeps its value.
        /// </summary>
        internal void PassPressTo(BaseEdit editor, object row, GridColumn column, object value)
        {
            if (mPressRow == null || row != mPressRow || column != mPressColumn || !Equals(value, mPressValue))
            {
                return;
            }
            mPressRow = null;
            (editor as CheckEdit)?.Toggle();
            if (editor is ButtonEdit || editor is ComboBoxEdit)
            {
                ((TextEdit)editor).Press(new Point(mPressLocation.X - editor.Left, mPressLocation.Y - editor.Top));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // a press that kept a multi-selection selects its row alone where no drag started
            Size drag = SystemInformation.DragSize;
            if (mSelectAloneRow != null && new Rectangle(mPressLocation.X - drag.Width / 2, mPressLocation.Y - drag.Height / 2, drag.Width, drag.Height).Contains(e.Location))
            {
                Settle(() => { base.ClearSelection(); Rows.Cast<DataGridViewRow>().Where(r => r.Tag == mSelectAloneRow).ToList().ForEach(r => r.Selected = true); });
            }
            mSelectAloneRow = null;
            DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
            mMainView?.RaiseMouseUp(args);
            if (args.Handled)
            {
                mPressRow = null;
                mSelectFromCell = null;
                return;
            }
            base.OnMouseUp(e);
            if (mMainView is GridView gridView)
            {
                GridHitInfo hit = gridView.CalcHitInfo(e.Location);
                if (e.Button == MouseButtons.Right)
                {
                    gridView.ShowMenu(hit, e.Location);
                }
                else if (e.Button == MouseButtons.Left && hit.InRowCell && !mCellsDragged && (ModifierKeys & (Keys.Control | Keys.Shift)) == 0 && (gridView.OptionsBehavior.EditorShowMode == EditorShowMode.Click || gridView.OptionsBehavior.EditorShowMode == EditorShowMode.MouseUp))
                {
                    gridView.ShowEditor();
                }
                else if (e.Button == MouseButtons.Left && DetailLevel != null && hit.RowHandle >= 0 && !hit.InRowCell && e.X < RowHeadersWidth)
                {
                    // a click on a master row's header expands or collapses the row
                    gridView.SetMasterRowExpanded(hit.RowHandle, !gridView.GetMasterRowExpanded(hit.RowHandle));
                }
            }
            mPressRow = null;
            mSelectFromCell = null;
        }

        /// <summary>A left click on a column header sorts the view by the column (where the view and the column allow it).</summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (e.Button == MouseButtons.Left && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn column && mMainView is GridView gridView)
            {
                gridView.SortByHeaderClick(column);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // a right click on a column header opens the view's column menu (on mouse up), not the ContextMenuStrip (the
            // row menu) too; a context menu message carries the click point on the screen, -1 when it comes from a key
            if (m.Msg == 0x007B && m.LParam.ToInt64() != -1 && mMainView is GridView gridView && gridView.OptionsMenu.EnableColumnMenu
                && gridView.CalcHitInfo(PointToClient(new Point((short)m.LParam.ToInt64(), (short)(m.LParam.ToInt64() >> 16)))).InColumn)
            {
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            mMainView?.RaiseClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            mMainView?.RaiseDoubleClick(e as MouseEventArgs ?? new MouseEventArgs(MouseButtons.Left, 2, PointToClient(Cursor.Position).X, PointToClient(Cursor.Position).Y, 0));
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            int rowHandle = (mMainView as ColumnView)?.RowHandleAt(e.RowIndex) ?? e.RowIndex;
            if (rowHandle < 0 && e.RowIndex >= 0)
            {
                return;
            }
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn styledColumn && mMainView is GridView styledView)
            {
                styledView.RaiseRowCellStyle(rowHandle, styledColumn, e.CellStyle, Rows[e.RowIndex].Cells[e.ColumnIndex]);
            }
            object cellValue = null;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn boundColumn && mMainView is ColumnView boundView)
            {
                cellValue = boundView.GetRowCellValue(rowHandle, boundColumn);
                e.Value = cellValue;
            }
            if (e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn column && column.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemCheckEdit))
            {
                e.Value = column.ColumnEdit.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn textColumn && mMainView is GridView textView)
            {
                e.Value = textView.RaiseCustomColumnDisplayText(rowHandle, textColumn, cellValue, Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0 || !(Columns[e.ColumnIndex].Tag is GridColumn column) || !(mMainView is GridView view))
            {
                return;
            }
            int rowHandle = view.RowHandleAt(e.RowIndex);
            if (rowHandle < 0)
            {
                return;
            }
            var appearance = new AppearanceObject { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor, Font = e.CellStyle.Font };
            object value = view.GetRowCellValue(rowHandle, column);
            var args = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.CellBounds, appearance, rowHandle, column, value,
                Convert.ToString(e.FormattedValue), view.GetViewInfo().GetGridCellInfo(rowHandle, column));
            view.RaiseCustomDrawCell(args);
            if (args.Handled)
            {
                e.Handled = true;
                return;
            }
            e.CellStyle.ForeColor = appearance.ForeColor;
            if (column.ColumnEdit is RepositoryItemImageComboBox imageCombo && imageCombo.Items.GetItem(value) is ImageComboBoxItem item)
            {
                Image image = ImageCollection.GetImageListImage(imageCombo.SmallImages, item.ImageIndex);
                if (image != null)
                {
                    e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                    e.Graphics.DrawImage(image, e.CellBounds.X + 2, e.CellBounds.Y + (e.CellBounds.Height - image.Height) / 2, image.Width, image.Height);
                    e.Handled = true;
                }
            }
            // a colour pick editor's cell shows its colour
            if (column.ColumnEdit is RepositoryItemColorPickEdit && value is Color)
            {
                e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                using (SolidBrush brush = new SolidBrush((Color)value))
                {
                    e.Graphics.FillRectangle(brush, e.CellBounds.X + 3, e.CellBounds.Y + 3, e.CellBounds.Width - 7, e.CellBounds.Height - 7);
                }
                e.Handled = true;
            }
        }

        /// <summary>A group row is drawn across the grid with its text ("Caption: value", or what CustomDrawGroupRow makes of it).</summary>
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            base.OnRowPrePaint(e);
            int rowHandle = (mMainView as ColumnView)?.RowHandleAt(e.RowIndex) ?? e.RowIndex;
            if (mMainView is GridView view && view.IsGroupRow(rowHandle))
            {
                view.DrawGroupRow(e.Graphics, rowHandle, e.RowBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                e.Handled = true;
            }
        }

        private void RaiseFocusChanges()
        {
            if (!(mMainView is ColumnView view))
            {
                return;
            }
            if (mSettling)
            {
                mFocusChanged = true;
                return;
            }
            int rowHandle = view.FocusedRowHandle;
            GridColumn column = view.FocusedColumn;
            mLastRow = view.GetRow(rowHandle);
            if (rowHandle != mLastRowHandle)
            {
                int previous = mLastRowHandle;
                mLastRowHandle = rowHandle;
                view.RaiseFocusedRowChanged(previous, rowHandle);
            }
            if (column != mLastColumn)
            {
                GridColumn previous = mLastColumn;
                mLastColumn = column;
                view.RaiseFocusedColumnChanged(previous, column);
            }
        }

        private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && mMainView is ColumnView view && view.ActiveEditor != null)
            {
                return;
            }
            (mMainView as ColumnView)?.RefreshData();
        }

        /// <summary>Editors shared with other grids.</summary>
        public DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }

        /// <summary>The record navigator (not shown by the stand-in).</summary>
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        /// <summary>Shows the rows of the DataSource now.</summary>
        public void ForceInitialize()
        {
            (MainView as ColumnView)?.RefreshData();
        }
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (mSettling)
            {
                mSelectionChanged = true;
            }
            else if (!mFilling)
            {
                (mMainView as ColumnView)?.RaiseSelectionChanged();
            }
        }

        /// <summary>Moving the current cell makes the base grid select its row alone, row by row.</summary>
        public new DataGridViewCell CurrentCell
        {
            get { return base.CurrentCell; }
            set { Settle(() => base.CurrentCell = value); }
        }

        public new void ClearSelection()
        {
            Settle(base.ClearSelection);
        }

        public new void SelectAll()
        {
            Settle(base.SelectAll);
        }

        /// <summary>The base grid clears its selection as it is disposed: the part is told nothing.</summary>
        protected override void Dispose(bool disposing)
        {
            mSettling = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Changes the base grid's selection, which it does row by row, and raises one SelectionChanged once it has settled: a part
        /// that refills the grid on the first row's change would leave the base grid going on with rows no longer in it. A focus
        /// change on the way is raised first, once settled: a part's FocusedRowChanged reads the selection that the key or press
        /// made (Shift extends it after the current cell has moved).
        /// </summary>
        internal void Settle(Action change)
        {
            bool settling = mSettling;
            mSettling = true;
            try
            {
                change();
            }
            finally
            {
                mSettling = settling;
            }
            if (!mSettling && mFocusChanged)
            {
                mFocusChanged = false;
                RaiseFocusChanges();
            }
            if (!mSettling && mSelectionChanged)
            {
                mSelectionChanged = false;
                if (!mFilling)
                {
                    (mMainView as ColumnView)?.RaiseSelectionChanged();
                }
            }
        }

        /// <summary>The skin settings (kept, not applied).</summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public bool ShowOnlyPredefinedDetails { get; set; }
    

        public GridLevelNode LevelTree { get; } = new GridLevelNode();

        /// <summary>The level whose view shows a master row's detail (the first level, where it has a view).</summary>
        internal GridLevelNode DetailLevel => LevelTree.Nodes.Count > 0 && LevelTree.Nodes[0].LevelTemplate != null ? LevelTree.Nodes[0] : null;

        /// <summary>The view of the expanded master row's detail, or null.</summary>
        internal BaseView DetailView => mDetailGrid?.MainView;

        internal bool IsMasterRowExpanded(object row)
        {
            return row != null && row == mExpandedRow;
        }

        /// <summary>
        /// Shows under the row a grid of the detail level's view over the row's list named by the level's RelationName; null
        /// collapses. One row is expanded at a time (the level's view is itself the detail view).
        /// </summary>
        internal void ExpandMasterRow(object row)
        {
            CollapseDetail();
            if (row != null && DetailLevel != null)
            {
                mExpandedRow = row;
                mDetailGrid = new GridControl { DataSource = ColumnView.GetFieldValue(row, DetailLevel.RelationName) };
                mDetailGrid.MainView = DetailLevel.LevelTemplate;
                Controls.Add(mDetailGrid);
                ViewRegistered?.Invoke(this, new ViewOperationEventArgs(mDetailGrid.MainView));
            }
            (mMainView as ColumnView)?.RefreshData();
        }

        private void CollapseDetail()
        {
            if (mDetailGrid == null)
            {
                return;
            }
            Controls.Remove(mDetailGrid);
            mDetailGrid.MainView.GridControl = this;
            ViewRemoved?.Invoke(this, new ViewOperationEventArgs(mDetailGrid.MainView));
            mDetailGrid.Dispose();
            mDetailGrid = null;
            mExpandedRow = null;
            mFocusedView = null;
        }

        /// <summary>Makes room for the detail grid at the bottom of the expanded row (collapsed where the row is no longer shown).</summary>
        private void ShowDetail(ColumnView view, int rowHandle)
        {
            mDetailRow = mDetailGrid != null && rowHandle >= 0 ? view.GridRowOf(rowHandle) : -1;
            if (mDetailRow < 0)
            {
                CollapseDetail();
                return;
            }
            int height = Math.Min(350, mDetailGrid.ColumnHeadersHeight + mDetailGrid.Rows.Count * mDetailGrid.RowTemplate.Height + 2);
            Rows[mDetailRow].Height = RowTemplate.Height + height;
            Rows[mDetailRow].DefaultCellStyle = new DataGridViewCellStyle { Padding = new Padding(0, 0, 0, height) };
        }

        /// <summary>The detail grid follows its row as the grid scrolls and resizes.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (mDetailGrid != null && mDetailRow >= 0 && mDetailRow < Rows.Count)
            {
                Rectangle row = GetRowDisplayRectangle(mDetailRow, false);
                int x = RowHeadersVisible ? RowHeadersWidth : 0;
                int height = Rows[mDetailRow].DefaultCellStyle.Padding.Bottom;
                mDetailGrid.Bounds = new Rectangle(x, row.Bottom - height, Math.Max(0, row.Width - x), height);
                mDetailGrid.Visible = !row.IsEmpty;
            }
            base.OnPaint(e);
        }

        /// <summary>A master row shows its expand button (+, or - when expanded) at the top of its row header.</summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (DetailLevel != null && RowHeadersVisible && mMainView is GridView view && view.RowHandleAt(e.RowIndex) >= 0)
            {
                Rectangle box = new Rectangle(e.RowBounds.X + 3, e.RowBounds.Y + (RowTemplate.Height - 9) / 2, 8, 8);
                e.Graphics.FillRectangle(SystemBrushes.Window, box);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
                e.Graphics.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                if (!view.GetMasterRowExpanded(view.RowHandleAt(e.RowIndex)))
                {
                    e.Graphics.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                }
            }
        }

        internal void FocusView(BaseView view)
        {
            BaseView previous = FocusedView;
            mFocusedView = view == mMainView ? null : view;
            if (previous != view)
            {
                FocusedViewChanged?.Invoke(this, new ViewFocusEventArgs(previous, view));
            }
        }

        public DevExpress.XtraGrid.Views.Base.BaseView GetViewAt(System.Drawing.Point point)
        {
            return MainView;
        }

        /// <summary>Raised when the grid is created on its form.</summary>
        public event EventHandler Load;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (e.Column.Tag is GridColumn column && mMainView is GridView view)
            {
                view.RaiseColumnWidthChanged(column);
            }
        }

        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            if (e.Column.Tag is GridColumn column && mMainView is GridView view)
            {
                view.RaiseColumnPositionChanged(column);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            (mMainView as GridView)?.RaiseLostFocus();
        }

        /// <summary>The focus left the grid for a control that is not its editor or the editor's popup: the editor closes, posting its value.</summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (mMainView is ColumnView view && !(view.ActiveEditor is PopupBaseEdit popup && popup.IsPopupOpen))
            {
                view.CloseEditorOnLeave();
            }
        }

        /// <summary>The base grid rebinds (and empties) itself when it is placed on a form; the view's rows are shown again.</summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            bool filling = mFilling;
            mFilling = true;
            base.OnBindingContextChanged(e);
            mFilling = filling;
            (mMainView as ColumnView)?.RefreshData();
        }

        /// <summary>The base grid rebinds (and empties) itself when its window is made; the view's rows are shown again.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            bool filling = mFilling;
            mFilling = true;
            base.OnHandleCreated(e);
            mFilling = filling;
            (mMainView as ColumnView)?.RefreshData();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            (mMainView as DevExpress.XtraGrid.Views.Grid.GridView)?.RaiseMouseMove(e);
            // a drag from the pressed cell selects the block of cells from it to the cell under the mouse
            HitTestInfo hit = mSelectFromCell != null && e.Button == MouseButtons.Left ? HitTest(e.X, e.Y) : HitTestInfo.Nowhere;
            if (hit.Type == DataGridViewHitTestType.Cell && (mCellsDragged || hit.RowIndex != mSelectFromCell.RowIndex || hit.ColumnIndex != mSelectFromCell.ColumnIndex))
            {
                mCellsDragged = true;
                int[] rows = { mSelectFromCell.RowIndex, hit.RowIndex };
                int[] columns = { mSelectFromCell.OwningColumn.DisplayIndex, Columns[hit.ColumnIndex].DisplayIndex };
                Settle(delegate
                {
                    base.ClearSelection();
                    foreach (DataGridViewCell cell in Rows.Cast<DataGridViewRow>().Where(r => r.Index >= rows.Min() && r.Index <= rows.Max()).SelectMany(r => r.Cells.Cast<DataGridViewCell>()))
                    {
                        cell.Selected = cell.OwningColumn.DisplayIndex >= columns.Min() && cell.OwningColumn.DisplayIndex <= columns.Max();
                    }
                });
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            (mMainView as DevExpress.XtraGrid.Views.Grid.GridView)?.RaiseMouseWheel(e);
        }

        public event ViewOperationEventHandler ViewRegistered;
        public event ViewOperationEventHandler ViewRemoved;
        public event ViewFocusEventHandler FocusedViewChanged;
        /// <summary>The bar manager whose menus the grid uses.</summary>
        public object MenuManager { get; set; }
    }
}
