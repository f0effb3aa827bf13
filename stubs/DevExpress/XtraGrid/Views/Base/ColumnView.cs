// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (third-party DevExpress): rows of the GridControl's DataSource
// shown in its columns. Row handles are indexes into the filtered and sorted rows; the view fills its GridControl (a
// DataGridView) with them and opens the columns' editors over the focused cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnView : BaseView
    {
        private readonly List<object> mRows = new List<object>();
        private readonly List<int> mShownHandles = new List<int>();
        private string mFilterString = "";
        private int mLockUpdate;
        private int mLockData;
        private int mLockSort;
        private BaseEdit mActiveEditor;
        private BaseEdit mClosedEditor;
        private Action mUnhookEditor;
        private object mEditorValue;
        private int mEditorRowHandle = GridControl.InvalidRowHandle;
        private GridColumn mEditorColumn;
        private GridColumn mSortColumn;
        private bool mSortDescending;
        private bool mRefreshing;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            ActiveFilter = new ViewFilter(this);
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event EventHandler EndSorting;

        public GridColumnCollection Columns { get; }

        public List<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        public ViewFilter ActiveFilter { get; }

        public string ActiveFilterString
        {
            get { return mFilterString; }
            set
            {
                ActiveFilter.Reset();
                SetFilterCore(value ?? "");
            }
        }

        public int DataRowCount => mRows.Count;

        public int RowCount => mRows.Count;

        public BaseEdit ActiveEditor => mActiveEditor;

        public bool IsEditing => mActiveEditor != null;

        /// <summary>True while the view may open an editor on the focused cell (ShowingEditor is asked too).</summary>
        public bool CanShowEditor
        {
            get
            {
                GridColumn column = FocusedColumn;
                if (!IsEditable || column == null || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly || !(IsValidRowHandle(FocusedRowHandle) || IsNewItemRow(FocusedRowHandle)))
                {
                    return false;
                }
                var e = new CancelEventArgs();
                ShowingEditor?.Invoke(this, e);
                return !e.Cancel;
            }
        }

        protected virtual bool IsEditable => true;

        public int FocusedRowHandle
        {
            get
            {
                DataGridViewCell cell = GridControl?.CurrentCell;
                return cell != null ? RowHandleAt(cell.RowIndex) : GridControl.InvalidRowHandle;
            }
            set
            {
                int gridRow = GridRowOf(value);
                if (GridControl == null || gridRow < 0 || gridRow >= GridControl.Rows.Count)
                {
                    return;
                }
                CloseEditor();
                int columnIndex = GridControl.CurrentCell?.ColumnIndex ?? FirstGridColumnIndex();
                if (columnIndex >= 0)
                {
                    // Where several rows may be selected, a selection stays as it is when only the focus moves (the focused row stays
                    // out of it unless it was in it); a view with one selected row at most selects the focused row alone.
                    // The move and the restore raise one SelectionChanged once settled (no row is reported unselected on the way).
                    // Selected cells (cell selection) are the base grid's.
                    int[] selected = GridSelectsCells ? new int[0] : GetSelectedRows();
                    GridControl.Settle(delegate
                    {
                        GridControl.CurrentCell = GridControl.Rows[gridRow].Cells[columnIndex];
                        if (GridControl.MultiSelect && selected.Length > 0)
                        {
                            foreach (int rowHandle in selected)
                            {
                                GridControl.Rows[GridRowOf(rowHandle)].Selected = true;
                            }
                            GridControl.Rows[gridRow].Selected = selected.Contains(value);
                        }
                    });
                }
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                DataGridViewCell cell = GridControl?.CurrentCell;
                return cell != null ? GridControl.Columns[cell.ColumnIndex].Tag as GridColumn : null;
            }
            set
            {
                int index = GridColumnIndex(value);
                // the selected cells (cell selection) stay as they are where the focused column does not change (Mono's base grid
                // selects the current cell alone)
                if (GridControl == null || index < 0 || GridControl.CurrentCell == null
                    || index == GridControl.CurrentCell.ColumnIndex && GridSelectsCells)
                {
                    return;
                }
                // the selected rows stay selected when only the focused column changes (Mono's base grid selects the current row alone);
                // selected cells (cell selection) are the base grid's
                int[] selected = GridSelectsCells ? new int[0] : GetSelectedRows();
                GridControl.CurrentCell = GridControl.Rows[GridControl.CurrentCell.RowIndex].Cells[index];
                foreach (int rowHandle in selected)
                {
                    GridControl.Rows[GridRowOf(rowHandle)].Selected = true;
                }
            }
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < mRows.Count;
        }

        public bool IsNewItemRow(int rowHandle)
        {
            return rowHandle == GridControl.NewItemRowHandle;
        }

        public object GetRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? mRows[rowHandle] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor property = row == null || column == null ? null : TypeDescriptor.GetProperties(row)[column.FieldName];
            if (property == null && IsUnbound(row, column))
            {
                return RaiseCustomUnboundColumnData(row, column, null, true);
            }
            return property != null ? property.GetValue(row) : GetFieldValue(row, column?.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return GetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName });
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor property = row == null || column == null ? null : TypeDescriptor.GetProperties(row)[column.FieldName];
            bool unbound = property == null && IsUnbound(row, column);
            // a column bound to a read-only property takes no value
            if (property == null && !unbound || property != null && property.IsReadOnly)
            {
                return;
            }
            if (unbound)
            {
                RaiseCustomUnboundColumnData(row, column, value, false);
            }
            else
            {
                value = DevExpress.Data.FieldValue.ConvertTo(property, value);
                property.SetValue(row, value);
            }
            int index = GridColumnIndex(column);
            int gridRow = GridRowOf(rowHandle);
            object cellValue = unbound ? RaiseCustomUnboundColumnData(row, column, null, true) : value;
            if (index >= 0 && gridRow >= 0 && gridRow < GridControl.Rows.Count && GridControl.Rows[gridRow].Cells[index].Value != cellValue)
            {
                GridControl.Rows[gridRow].Cells[index].Value = cellValue;
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void MoveNext()
        {
            if (IsValidRowHandle(FocusedRowHandle + 1))
            {
                FocusedRowHandle = FocusedRowHandle + 1;
            }
        }

        public void MovePrev()
        {
            if (IsValidRowHandle(FocusedRowHandle - 1))
            {
                FocusedRowHandle = FocusedRowHandle - 1;
            }
        }

        public void MoveFirst()
        {
            FocusedRowHandle = 0;
        }

        public void MoveLast()
        {
            FocusedRowHandle = mRows.Count - 1;
        }

        public int[] GetSelectedRows()
        {
            if (GridControl == null)
            {
                return new int[0];
            }
            // in cell selection, the rows that hold a selected cell
            IEnumerable<int> gridRows = GridSelectsCells ? GridControl.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct()
                : GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index);
            return gridRows.OrderBy(i => i).Select(RowHandleAt).Where(h => h != GridControl.InvalidRowHandle).ToArray();
        }

        public int SelectedRowsCount => GetSelectedRows().Length;

        /// <summary>The base grid selects cells, not rows (cell selection: see GridView.GetSelectedCells).</summary>
        private bool GridSelectsCells => GridControl.SelectionMode == DataGridViewSelectionMode.CellSelect;

        public bool IsRowSelected(int rowHandle)
        {
            int gridRow = GridRowOf(rowHandle);
            return GridControl != null && gridRow >= 0 && gridRow < GridControl.Rows.Count && GridControl.Rows[gridRow].Selected;
        }

        public void SelectRow(int rowHandle)
        {
            int gridRow = GridRowOf(rowHandle);
            if (IsRowSelected(rowHandle) || gridRow < 0 || GridControl == null || gridRow >= GridControl.Rows.Count)
            {
                return;
            }
            GridControl.Rows[gridRow].Selected = true;
        }

        public void ClearSelection()
        {
            GridControl?.ClearSelection();
        }

        public void SelectAll()
        {
            GridControl?.SelectAll();
        }

        public void BeginUpdate()
        {
            mLockUpdate++;
        }

        public void EndUpdate()
        {
            if (--mLockUpdate <= 0)
            {
                mLockUpdate = 0;
                RefreshData();
            }
        }

        /// <summary>Data updates are locked (BeginDataUpdate): the rows are read again at the last EndDataUpdate (BeginUpdate holds back painting only).</summary>
        internal bool IsUpdateLocked => mLockData > 0;

        public void BeginSort()
        {
            mLockSort++;
        }

        public void EndSort()
        {
            if (--mLockSort <= 0)
            {
                mLockSort = 0;
                RefreshData();
            }
        }

        /// <summary>
        /// Sorts the rows by the column (the one sort column besides the grouped ones): it is the column with a sort order and
        /// the view's SortInfo after the grouped columns; EndSorting follows.
        /// </summary>
        public void SortBy(GridColumn column, bool descending)
        {
            mSortColumn = column;
            mSortDescending = descending;
            SetSortColumn(column, descending ? DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.Ascending);
            RefreshData();
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        public void ClearSorting()
        {
            mSortColumn = null;
            SetSortColumn(null, DevExpress.Data.ColumnSortOrder.None);
            RefreshData();
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gives the column the sort order and the other ungrouped columns none, and makes the column the view's sort column in SortInfo.</summary>
        private void SetSortColumn(GridColumn column, DevExpress.Data.ColumnSortOrder order)
        {
            foreach (GridColumn other in Columns)
            {
                if (other == column || other.GroupIndex < 0)
                {
                    other.SetSortOrder(other == column ? order : DevExpress.Data.ColumnSortOrder.None);
                }
            }
            if (this is DevExpress.XtraGrid.Views.Grid.GridView gridView)
            {
                var sortInfo = gridView.SortInfo.Where(s => s.Column != column && s.Column.GroupIndex >= 0).ToList();
                if (column != null)
                {
                    sortInfo.Add(new GridColumnSortInfo(column, order));
                }
                gridView.SortInfo.ClearAndAddRange(sortInfo.ToArray());
            }
        }

        public void ShowEditor()
        {
            if (mActiveEditor != null || GridControl == null || !CanShowEditor)
            {
                return;
            }
            if (IsNewItemRow(FocusedRowHandle))
            {
                ((DevExpress.XtraGrid.Views.Grid.GridView)this).AddNewRow();
            }
            GridColumn column = FocusedColumn;
            int rowHandle = FocusedRowHandle;
            RepositoryItem item = GetRowCellRepositoryItem(rowHandle, column) ?? new RepositoryItemTextEdit();
            // the grid keeps one in-place editor per repository item: the one just closed for this item opens again (see HideEditor)
            BaseEdit editor = mClosedEditor != null && mClosedEditor.Properties == item ? mClosedEditor : item.CreateEditor();
            mClosedEditor = null;
            editor.InitEditValue(GetRowCellValue(rowHandle, column));
            // an expanded master row keeps its detail below its cells (the row's bottom padding): the editor takes the cell's own height
            System.Drawing.Rectangle bounds = GridControl.GetCellDisplayRectangle(GridColumnIndex(column), GridRowOf(rowHandle), false);
            bounds.Height -= GridControl.CurrentCell.OwningRow.DefaultCellStyle.Padding.Bottom;
            editor.Bounds = bounds;
            editor.KeyDown += ActiveEditor_KeyDown;
            // a value the user gives the editor (a check toggled, an item picked, a key typed) is told at once, before it is posted
            EventHandler changing = delegate { CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, editor.EditValue)); };
            editor.EditValueChanged += changing;
            // the focus stays in the editor while its value is refused (the click that would take it away does nothing)
            CancelEventHandler validating = delegate (object sender, CancelEventArgs e) { e.Cancel = !PostEditor(); };
            editor.Validating += validating;
            mEditorValue = editor.EditValue;
            mActiveEditor = editor;
            mEditorRowHandle = rowHandle;
            mEditorColumn = column;
            // the item's buttons are shared by the column's cells, whose drawing sets their states: a press on the editor draws its own
            // cell first, so that its buttons have the states this cell's drawing gives
            MouseEventHandler press = delegate { DrawCell(rowHandle, column); };
            if (item is RepositoryItemButtonEdit)
            {
                editor.MouseDown += press;
            }
            // the editor drops this cell's handlers as it closes
            mUnhookEditor = delegate
            {
                editor.KeyDown -= ActiveEditor_KeyDown;
                editor.EditValueChanged -= changing;
                editor.Validating -= validating;
                editor.MouseDown -= press;
            };
            GridControl.Controls.Add(editor);
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
            // an editor opened during a click on its cell takes the press
            if (mActiveEditor == editor)
            {
                GridControl.PassPressTo(editor, GetRow(rowHandle), column, GetRowCellValue(rowHandle, column));
            }
        }

        /// <summary>Opens the editor; the press of the click going on is passed to it as to any editor opened for the pressed cell.</summary>
        public void ShowEditorByMouse()
        {
            ShowEditor();
        }

        /// <summary>Writes the editor's value to the row and closes the editor.</summary>
        public void CloseEditor()
        {
            if (mActiveEditor != null && PostEditor())
            {
                HideEditor();
            }
        }

        /// <summary>
        /// The focus left the grid: the editor posts its value at once and closes once the control that took the focus
        /// has handled its click, and the focus stays where it went.
        /// </summary>
        internal void CloseEditorOnLeave()
        {
            if (PostEditor())
            {
                Action hide = delegate { HideEditor(false); };
                if (GridControl.IsHandleCreated)
                {
                    GridControl.BeginInvoke(hide);
                }
                else
                {
                    hide();
                }
            }
        }

        /// <summary>Closes the editor without taking its value.</summary>
        public void HideEditor()
        {
            HideEditor(true);
        }

        /// <summary>Closes the editor without taking its value; the grid takes the focus unless it went elsewhere.</summary>
        private void HideEditor(bool focusGrid)
        {
            BaseEdit editor = mActiveEditor;
            if (editor == null)
            {
                return;
            }
            if (editor is PopupBaseEdit popupEdit && popupEdit.IsPopupOpen)
            {
                popupEdit.ClosePopup();
            }
            mActiveEditor = null;
            mUnhookEditor();
            GridControl?.Controls.Remove(editor);
            // the closed editor stays its item's in-place editor until the messages already sent to it are handled: the character of
            // a key whose KeyDown moved the editor on to a cell of the same item goes into that cell; then it is disposed unless it opened again
            mClosedEditor = editor;
            Action dispose = delegate
            {
                if (mActiveEditor != editor)
                {
                    mClosedEditor = mClosedEditor == editor ? null : mClosedEditor;
                    editor.Dispose();
                }
            };
            if (GridControl != null && GridControl.IsHandleCreated)
            {
                GridControl.BeginInvoke(dispose);
            }
            else
            {
                dispose();
            }
            if (focusGrid)
            {
                GridControl?.Focus();
            }
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Reads the rows of the DataSource again and shows them (also when called through BaseView, as for a detail view).</summary>
        public override void RefreshData()
        {
            if (GridControl == null || mLockData > 0 || mRefreshing)
            {
                return;
            }
            mRefreshing = true;
            try
            {
                HideEditor();
                mRows.Clear();
                IList list = GridControl.DataList;
                if (list != null)
                {
                    if (Columns.Count == 0 && list.Count > 0)
                    {
                        PopulateColumns(list[0]);
                    }
                    var filter = new CriteriaFilter(mFilterString);
                    int listSourceRow = -1;
                    foreach (object row in list)
                    {
                        listSourceRow++;
                        if (FitsCustomRowFilter(listSourceRow, filter.IsEmpty || filter.Fits(row)))
                        {
                            mRows.Add(row);
                        }
                    }
                    if (mSortColumn != null)
                    {
                        var sorted = mRows.OrderBy(r => r, Comparer<object>.Create((r1, r2) => CompareRows(list, r1, r2))).ToList();
                        if (mSortDescending)
                        {
                            sorted.Reverse();
                        }
                        mRows.Clear();
                        mRows.AddRange(sorted);
                    }
                    GroupRows();
                }
            }
            finally
            {
                mRefreshing = false;
            }
            GridControl.FillFromView(this, mRows);
        }

        /// <summary>The order of two rows by the sort column's values; a column whose SortMode is Custom asks CustomColumnSort first.</summary>
        private int CompareRows(IList list, object row1, object row2)
        {
            if (mSortColumn.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                var args = new CustomColumnSortEventArgs(mSortColumn, row1, row2) { ListSourceRowIndex1 = list.IndexOf(row1), ListSourceRowIndex2 = list.IndexOf(row2) };
                CustomColumnSort(this, args);
                if (args.Handled)
                {
                    return args.Result;
                }
            }
            return Comparer.Default.Compare(TypeDescriptor.GetProperties(row1)[mSortColumn.FieldName]?.GetValue(row1) as IComparable, TypeDescriptor.GetProperties(row2)[mSortColumn.FieldName]?.GetValue(row2) as IComparable);
        }

        /// <summary>The columns the rows are grouped by, one a level (GridView: its grouped columns); none when they are not grouped.</summary>
        internal virtual List<GridColumn> GroupColumns => new List<GridColumn>();

        /// <summary>
        /// With group columns, orders the rows by their values, level by level (keeping their order within a value), and
        /// shows a group row (handles -1, -2, ...) of each level whose value, or an upper level's, changes.
        /// </summary>
        private void GroupRows()
        {
            mShownHandles.Clear();
            mGroupLevels.Clear();
            List<GridColumn> columns = GroupColumns;
            if (columns.Count == 0)
            {
                return;
            }
            IOrderedEnumerable<object> ordered = null;
            foreach (GridColumn column in columns)
            {
                Func<object, IComparable> value = r => GetFieldValue(r, column.FieldName) as IComparable;
                bool descending = column.SortOrder == DevExpress.Data.ColumnSortOrder.Descending;
                ordered = ordered == null ? (descending ? mRows.OrderByDescending(value) : mRows.OrderBy(value)) : (descending ? ordered.ThenByDescending(value) : ordered.ThenBy(value));
            }
            var grouped = ordered.ToList();
            mRows.Clear();
            mRows.AddRange(grouped);
            int groupRowHandle = 0;
            for (int rowHandle = 0; rowHandle < mRows.Count; rowHandle++)
            {
                int level = rowHandle == 0 ? 0 : columns.FindIndex(c => !Equals(GetFieldValue(mRows[rowHandle], c.FieldName), GetFieldValue(mRows[rowHandle - 1], c.FieldName)));
                for (; level >= 0 && level < columns.Count; level++)
                {
                    mShownHandles.Add(--groupRowHandle);
                    mGroupLevels[groupRowHandle] = level;
                }
                mShownHandles.Add(rowHandle);
            }
        }

        private readonly Dictionary<int, int> mGroupLevels = new Dictionary<int, int>();

        /// <summary>The level of a row: a group row's level (0 for the first group column), the number of levels for a data row.</summary>
        internal int GetRowLevel(int rowHandle)
        {
            int level;
            return mGroupLevels.TryGetValue(rowHandle, out level) ? level : rowHandle >= 0 ? GroupColumns.Count : 0;
        }

        /// <summary>The number of shown rows (data and group rows).</summary>
        internal int ShownRowCount => mShownHandles.Count > 0 ? mShownHandles.Count : mRows.Count;

        /// <summary>The handle of the row the grid shows at this index (InvalidRowHandle for none).</summary>
        internal int RowHandleAt(int gridRow)
        {
            if (gridRow >= 0 && gridRow == GridControl?.NewItemRowIndex)
            {
                return GridControl.NewItemRowHandle;
            }
            if (mShownHandles.Count > 0)
            {
                return gridRow >= 0 && gridRow < mShownHandles.Count ? mShownHandles[gridRow] : GridControl.InvalidRowHandle;
            }
            return IsValidRowHandle(gridRow) ? gridRow : GridControl.InvalidRowHandle;
        }

        /// <summary>The index in the grid of the row with this handle (-1 for none).</summary>
        internal int GridRowOf(int rowHandle)
        {
            if (mShownHandles.Count > 0)
            {
                return mShownHandles.IndexOf(rowHandle);
            }
            return IsValidRowHandle(rowHandle) ? rowHandle : -1;
        }

        public void PopulateColumns()
        {
            IList list = GridControl?.DataList;
            if (list != null && list.Count > 0)
            {
                PopulateColumns(list[0]);
            }
        }

        public virtual void LayoutChanged()
        {
            RefreshData();
        }

        internal void SetFilterCore(string filterString)
        {
            mFilterString = filterString ?? "";
            RefreshData();
        }

        internal void RaiseFocusedRowChanged(int previous, int current)
        {
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, current));
        }

        internal void RaiseFocusedColumnChanged(GridColumn previous, GridColumn current)
        {
            FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(previous, current));
        }

        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            CustomDrawCell?.Invoke(this, e);
        }

        /// <summary>Raises CustomDrawCell for a shown data cell as its painting does, drawn off screen.</summary>
        private void DrawCell(int rowHandle, GridColumn column)
        {
            var cell = (this as DevExpress.XtraGrid.Views.Grid.GridView)?.GetViewInfo().GetGridCellInfo(rowHandle, column);
            if (cell == null)
            {
                return;
            }
            using (var bitmap = new System.Drawing.Bitmap(Math.Max(1, cell.Bounds.Right), Math.Max(1, cell.Bounds.Bottom)))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                object value = GetRowCellValue(rowHandle, column);
                var appearance = new AppearanceObject { BackColor = GridControl.DefaultCellStyle.BackColor, ForeColor = GridControl.DefaultCellStyle.ForeColor, Font = GridControl.Font };
                RaiseCustomDrawCell(new RowCellCustomDrawEventArgs(new DevExpress.Utils.Drawing.GraphicsCache(graphics), cell.Bounds, appearance, rowHandle, column, value, Convert.ToString(value), cell));
            }
        }

        public override void EndInit()
        {
            base.EndInit();
            RefreshData();
        }

        protected override void OnGridControlChanged()
        {
            RefreshData();
        }

        internal int GridColumnIndex(GridColumn column)
        {
            if (GridControl == null || column == null)
            {
                return -1;
            }
            foreach (DataGridViewColumn gridColumn in GridControl.Columns)
            {
                if (gridColumn.Tag == column)
                {
                    return gridColumn.Index;
                }
            }
            return -1;
        }

        private int FirstGridColumnIndex()
        {
            return GridControl.Columns.Count > 0 ? 0 : -1;
        }

        private void PopulateColumns(object row)
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(row))
            {
                if (property.IsBrowsable)
                {
                    var column = new GridColumn { FieldName = property.Name, Caption = property.DisplayName, Name = "col" + property.Name };
                    Columns.Add(column);
                    column.VisibleIndex = Columns.Count - 1;
                }
            }
        }

        /// <summary>A key of the open editor that reaches the grid, not the editor's KeyDown (Tab): handed on as the editor's KeyDown.</summary>
        internal void ProcessEditorKey(KeyEventArgs e)
        {
            ActiveEditor_KeyDown(mActiveEditor, e);
        }

        private void ActiveEditor_KeyDown(object sender, KeyEventArgs e)
        {
            GridControl?.RaiseEditorKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            if (e.KeyCode == Keys.Enter)
            {
                CloseEditor();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideEditor();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Tab)
            {
                // the grid moves the focus on once the editor has closed
                CloseEditor();
            }
        }

        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler InvalidValueException;
        public event RowFilterEventHandler CustomRowFilter;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;

        private readonly Dictionary<GridColumn, string> mColumnErrors = new Dictionary<GridColumn, string>();

        /// <summary>Marks a column with an error text (shown on the header); empty text clears it.</summary>
        public void SetColumnError(GridColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType)
        {
            if (column == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(errorText))
            {
                mColumnErrors.Remove(column);
            }
            else
            {
                mColumnErrors[column] = errorText;
            }
            int index = GridColumnIndex(column);
            if (index >= 0)
            {
                GridControl.Columns[index].HeaderCell.ErrorText = errorText ?? "";
            }
        }

        public string GetColumnError(GridColumn column)
        {
            string text;
            return column != null && mColumnErrors.TryGetValue(column, out text) ? text : "";
        }

        public void ClearColumnErrors()
        {
            foreach (GridColumn column in mColumnErrors.Keys.ToList())
            {
                SetColumnError(column, "", DevExpress.XtraEditors.DXErrorProvider.ErrorType.None);
            }
        }

        /// <summary>The column editor's Validating, then ValidatingEditor handlers may reject or replace the editor's value; a rejected value raises InvalidValueException and keeps the editor open.</summary>
        private bool ValidateEditorValue(ref object value)
        {
            var validating = new CancelEventArgs();
            (mActiveEditor.Properties as RepositoryItemTextEdit)?.RaiseValidating(mActiveEditor, validating);
            var e = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(mActiveEditor.EditValue);
            if (!validating.Cancel)
            {
                try
                {
                    ValidatingEditor?.Invoke(this, e);
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    // a value that the validation cannot convert is rejected as an invalid one is
                    e.Valid = false;
                    e.ErrorText = ex.Message;
                }
            }
            if (validating.Cancel || !e.Valid)
            {
                RaiseInvalidValueException(e.ErrorText, value);
                return false;
            }
            value = e.Value;
            return true;
        }

        /// <summary>Raises InvalidValueException for a rejected value; with ExceptionMode.Ignore the editor shows the last valid value again.</summary>
        private void RaiseInvalidValueException(string errorText, object value)
        {
            var invalid = new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs(errorText, value);
            InvalidValueException?.Invoke(this, invalid);
            if (invalid.ExceptionMode == DevExpress.XtraEditors.Controls.ExceptionMode.Ignore && mActiveEditor != null)
            {
                mActiveEditor.EditValue = mEditorValue;
            }
        }

        private bool FitsCustomRowFilter(int listSourceRow, bool visible)
        {
            var e = new RowFilterEventArgs(listSourceRow, visible);
            CustomRowFilter?.Invoke(this, e);
            return e.Handled ? e.Visible : visible;
        }

        /// <summary>The data rows selected when SelectionChanged was last raised.</summary>
        private List<object> mSelectedRows = new List<object>();

        /// <summary>A change of one data row's selection carries the row (ControllerRow) as added or removed; any other change is a refresh.</summary>
        internal void RaiseSelectionChanged()
        {
            List<object> selected = GetSelectedRows().Select(GetRow).Where(r => r != null).ToList();
            // rows are told apart by reference (a deleted data row can no longer give its hash or compare its values)
            Func<List<object>, object, bool> holds = (rows, row) => rows.Any(r => ReferenceEquals(r, row));
            List<object> changed = selected.Where(r => !holds(mSelectedRows, r)).Concat(mSelectedRows.Where(r => !holds(selected, r))).ToList();
            mSelectedRows = selected;
            int rowHandle = changed.Count == 1 ? mRows.FindIndex(r => ReferenceEquals(r, changed[0])) : -1;
            SelectionChanged?.Invoke(this, rowHandle < 0 ? new DevExpress.Data.SelectionChangedEventArgs()
                : new DevExpress.Data.SelectionChangedEventArgs(holds(selected, changed[0]) ? CollectionChangeAction.Add : CollectionChangeAction.Remove, rowHandle));
        }

        /// <summary>The value of a field path such as "ParentChannel.Name" (null where a step is missing).</summary>
        internal static object GetFieldValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            object value = row;
            foreach (string step in fieldName.Split('.'))
            {
                PropertyDescriptor property = value == null ? null : TypeDescriptor.GetProperties(value)[step];
                if (property == null)
                {
                    return null;
                }
                value = property.GetValue(value);
            }
            return value;
        }

        /// <summary>The data row shown at the row handle (rows of a DataView).</summary>
        public System.Data.DataRow GetDataRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            return row is System.Data.DataRowView view ? view.Row : row as System.Data.DataRow;
        }

        public System.Data.DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        /// <summary>The row handle of the DataSource's row at the given index.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            IList list = GridControl?.DataList;
            if (list == null || dataSourceIndex < 0 || dataSourceIndex >= list.Count)
            {
                return GridControl.InvalidRowHandle;
            }
            int handle = mRows.IndexOf(list[dataSourceIndex]);
            return handle >= 0 ? handle : GridControl.InvalidRowHandle;
        }

        /// <summary>Writes the open editor's changed value to the row once validated; the editor stays open. False when the value was rejected or does not convert.</summary>
        public bool PostEditor()
        {
            if (mActiveEditor == null || Equals(mActiveEditor.EditValue, mEditorValue))
            {
                return true;
            }
            // a ValidatingEditor handler may hide the editor: its value is still taken
            BaseEdit editor = mActiveEditor;
            object value = editor.EditValue;
            if (!ValidateEditorValue(ref value))
            {
                return false;
            }
            object postedValue = mEditorValue;
            mEditorValue = editor.EditValue;
            editor.OldEditValue = mEditorValue;
            if (!Equals(value, GetRowCellValue(mEditorRowHandle, mEditorColumn)))
            {
                try
                {
                    SetRowCellValue(mEditorRowHandle, mEditorColumn, value);
                }
                catch (Exception e) when (e.GetBaseException() is FormatException || e.GetBaseException() is OverflowException)
                {
                    // a value that does not convert to the cell's type is refused as a rejected one is
                    mEditorValue = postedValue;
                    editor.OldEditValue = postedValue;
                    RaiseInvalidValueException(e.GetBaseException().Message, value);
                    return false;
                }
            }
            else if (GridColumnIndex(mEditorColumn) >= 0 && GridRowOf(mEditorRowHandle) >= 0)
            {
                // the row holds the value already (a CellValueChanging handler wrote it): the cell shows it
                GridControl.Rows[GridRowOf(mEditorRowHandle)].Cells[GridColumnIndex(mEditorColumn)].Value = value;
            }
            return true;
        }

        public void UnselectRow(int rowHandle)
        {
            int gridRow = GridRowOf(rowHandle);
            if (GridControl != null && gridRow >= 0 && gridRow < GridControl.Rows.Count)
            {
                GridControl.Rows[gridRow].Selected = false;
            }
        }

        public void BeginDataUpdate()
        {
            mLockData++;
        }

        public void EndDataUpdate()
        {
            if (--mLockData <= 0)
            {
                mLockData = 0;
                RefreshData();
            }
        }

        /// <summary>The editor of a cell: the column's (GridView asks CustomRowCellEdit).</summary>
        internal virtual RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column, bool forEditing = true)
        {
            return column.ColumnEdit;
        }

        private DevExpress.Data.CurrencyDataController mDataController;

        /// <summary>The rows of the view and the errors they report.</summary>
        public DevExpress.Data.CurrencyDataController DataController => mDataController ?? (mDataController = new DevExpress.Data.CurrencyDataController(this));

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        internal string RaiseCustomColumnDisplayText(int rowHandle, GridColumn column, object value, string displayText)
        {
            if (CustomColumnDisplayText == null)
            {
                return displayText;
            }
            CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(rowHandle, column, value, displayText, this is DevExpress.XtraGrid.Views.Grid.GridView grid ? grid.GetDataSourceRowIndex(rowHandle) : rowHandle);
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        /// <summary>Asked for the values of unbound cells and handed the values written to them.</summary>
        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        /// <summary>A row's cell of a column with an UnboundType; the callers take it as unbound where the row has no field of its name.</summary>
        private static bool IsUnbound(object row, GridColumn column)
        {
            return row != null && column != null && column.UnboundType != DevExpress.Data.UnboundColumnType.Bound;
        }

        private object RaiseCustomUnboundColumnData(object row, GridColumn column, object value, bool isGetData)
        {
            IList list = GridControl?.DataList;
            var e = new CustomColumnDataEventArgs(column, list != null ? list.IndexOf(row) : mRows.IndexOf(row), row, value, isGetData);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        public event EventHandler DataSourceChanged;

        internal void RaiseDataSourceChanged()
        {
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }
    
        /// <summary>Raised when the changes of a row were posted to its data source.</summary>
        public event RowObjectEventHandler RowUpdated;

        protected internal void RaiseRowUpdated(int rowHandle)
        {
            RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, GetRow(rowHandle)));
        }
    }
}
