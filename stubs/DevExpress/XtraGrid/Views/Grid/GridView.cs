// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (third-party DevExpress): the table view of a GridControl with its
// options, appearances, hit test and column menu.
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        public GridView()
        {
            OptionsView.NewItemRowPositionChanged += delegate { LayoutChanged(); };
            // a focus move (a click on a cell) selects the focused cell alone; SelectCell adds cells to it
            FocusedRowChanged += delegate { SelectFocusedCell(); };
            FocusedColumnChanged += delegate { SelectFocusedCell(); };
        }

        public GridView(GridControl gridControl) : this()
        {
            GridControl = gridControl;
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances PaintAppearance => Appearance;
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public BorderStyles BorderStyle { get; set; }

        /// <summary>The column chooser, made by ShowCustomization.</summary>
        public Form CustomizationForm { get; private set; }

        protected override bool IsEditable => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;

        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo { HitPoint = point };
            if (GridControl == null)
            {
                return info;
            }
            DataGridView.HitTestInfo hit = GridControl.HitTest(point.X, point.Y);
            if (hit.ColumnIndex >= 0)
            {
                info.Column = GridControl.Columns[hit.ColumnIndex].Tag as GridColumn;
            }
            int rowHandle = RowHandleAt(hit.RowIndex);
            if (hit.Type == DataGridViewHitTestType.Cell && (IsValidRowHandle(rowHandle) || IsNewItemRow(rowHandle)))
            {
                info.RowHandle = rowHandle;
                info.InRowCell = true;
            }
            else if ((hit.Type == DataGridViewHitTestType.RowHeader || hit.Type == DataGridViewHitTestType.Cell) && rowHandle != GridControl.InvalidRowHandle)
            {
                info.RowHandle = rowHandle;
            }
            else if (hit.Type == DataGridViewHitTestType.ColumnHeader)
            {
                info.InColumn = true;
            }
            return info;
        }

        public GridViewInfo GetViewInfo()
        {
            return new GridViewInfo(this);
        }

        public bool GetMasterRowExpanded(int rowHandle)
        {
            return GridControl != null && GridControl.IsMasterRowExpanded(GetRow(rowHandle));
        }

        /// <summary>Expands a master row (the row expanded before collapses) or collapses it; MasterRowExpanded follows an expansion.</summary>
        public void SetMasterRowExpanded(int rowHandle, bool expand)
        {
            if (GridControl == null || expand == GetMasterRowExpanded(rowHandle))
            {
                return;
            }
            GridControl.ExpandMasterRow(expand ? GetRow(rowHandle) : null);
            if (expand)
            {
                MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
            }
        }

        public void BestFitColumns()
        {
            GridControl?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>Builds the menu for a right click and, unless a handler forbids it, shows it.</summary>
        internal void ShowMenu(GridHitInfo hitInfo, Point point)
        {
            GridMenuType type = hitInfo.InColumn ? GridMenuType.Column : GridMenuType.Row;
            // a header has no column menu where OptionsMenu switches it off
            GridViewMenu menu = type != GridMenuType.Column ? new GridViewMenu(this, type) : OptionsMenu.EnableColumnMenu ? new GridViewColumnMenu(this, hitInfo.Column) : null;
            if (menu is GridViewColumnMenu && hitInfo.Column != null)
            {
                GridColumn column = hitInfo.Column;
                AddMenuItem(menu, GridStringId.MenuColumnSortAscending, false, () => SortBy(column, false));
                AddMenuItem(menu, GridStringId.MenuColumnSortDescending, false, () => SortBy(column, true));
                AddMenuItem(menu, GridStringId.MenuColumnClearSorting, false, ClearSorting);
                AddMenuItem(menu, GridStringId.MenuColumnBestFit, true, () => GridControl.AutoResizeColumn(GridColumnIndex(column)));
                AddMenuItem(menu, GridStringId.MenuColumnBestFitAllColumns, false, BestFitColumns);
            }
            var e = new PopupMenuShowingEventArgs(type, menu, hitInfo, point);
            PopupMenuShowing?.Invoke(this, e);
            if (e.Allow && e.Menu != null)
            {
                e.Menu.Show(GridControl, point);
            }
        }

        /// <summary>
        /// A left click on a column header sorts by the column, ascending, and a click on the column sorted ascending sorts it
        /// descending; a column sorts where its AllowSort says so, or, left at Default, where the view's AllowSort does.
        /// </summary>
        internal void SortByHeaderClick(GridColumn column)
        {
            DefaultBoolean allowSort = column.OptionsColumn.AllowSort;
            if (allowSort == DefaultBoolean.False || (allowSort == DefaultBoolean.Default && !OptionsCustomization.AllowSort))
            {
                return;
            }
            column.SortOrder = column.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending ? DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.Ascending;
        }

        private static void AddMenuItem(GridViewMenu menu, GridStringId id, bool beginGroup, Action action)
        {
            menu.Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(id), (s, e) => action()) { Tag = id, BeginGroup = beginGroup });
        }

        public event RowCellStyleEventHandler RowCellStyle;

        /// <summary>Lets RowCellStyle handlers set the colours of a cell; a row that reports errors (IDXDataErrorInfo) gets them on its cells.</summary>
        internal void RaiseRowCellStyle(int rowHandle, GridColumn column, DataGridViewCellStyle style, DataGridViewCell cell)
        {
            var appearance = new AppearanceObject { BackColor = style.BackColor, ForeColor = style.ForeColor };
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, column, appearance) { CellValue = GetRowCellValue(rowHandle, column) });
            style.BackColor = appearance.BackColor;
            style.ForeColor = appearance.ForeColor;
            if (GetRow(rowHandle) is DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo errorInfo)
            {
                var info = new DevExpress.XtraEditors.DXErrorProvider.ErrorInfo();
                errorInfo.GetPropertyError(column.FieldName, info);
                string errorText = info.ErrorType == DevExpress.XtraEditors.DXErrorProvider.ErrorType.None ? "" : info.ErrorText;
                if (cell.ErrorText != errorText)
                {
                    cell.ErrorText = errorText;
                }
            }
        }

        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        /// <summary>The sort columns; the stand-in sorts by the first one when the view is initialized.</summary>
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();

        /// <summary>The number of grouped columns (those with a GroupIndex); a designer's count groups the first SortInfo columns at EndInit.</summary>
        public int GroupCount
        {
            get { return GroupedColumns.Count; }
            set { mInitGroupCount = value; }
        }

        private int mInitGroupCount;

        /// <summary>Rows are grouped by the grouped columns, a level each.</summary>
        internal override List<GridColumn> GroupColumns => GroupedColumns;

        public override void EndInit()
        {
            for (int i = 0; i < mInitGroupCount && i < SortInfo.Count; i++)
            {
                SortInfo[i].Column.GroupIndex = i;
            }
            if (SortInfo.Count > 0 && SortInfo[0].SortOrder != DevExpress.Data.ColumnSortOrder.None)
            {
                SortBy(SortInfo[0].Column, SortInfo[0].SortOrder == DevExpress.Data.ColumnSortOrder.Descending);
            }
            base.EndInit();
        }

        /// <summary>The paint style's name (kept; the stand-in draws in the Windows look).</summary>
        public string PaintStyleName { get; set; } = "";

        /// <summary>The index in the DataSource of the row shown at this handle.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            System.Collections.IList list = GridControl?.DataSource as System.Collections.IList;
            object row = GetRow(rowHandle);
            return list != null && row != null ? list.IndexOf(row) : rowHandle;
        }

        public void Invalidate()
        {
            GridControl?.Invalidate();
        }

        public bool ActiveFilterEnabled { get; set; } = true;

        /// <summary>The value in the open editor.</summary>
        public object EditingValue
        {
            get { return ActiveEditor != null ? ActiveEditor.EditValue : null; }
            set { if (ActiveEditor != null) ActiveEditor.EditValue = value; }
        }

        /// <summary>Removes the selected rows from the DataSource.</summary>
        public void DeleteSelectedRows()
        {
            System.Collections.IList list = GridControl != null ? GridControl.DataList : null;
            if (list == null)
            {
                return;
            }
            System.Collections.Generic.List<object> rows = new System.Collections.Generic.List<object>();
            foreach (int rowHandle in GetSelectedRows())
            {
                rows.Add(GetRow(rowHandle));
            }
            foreach (object row in rows)
            {
                list.Remove(row);
            }
            RefreshData();
        }

        public object GetFocusedRowCellValue(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            return GetRowCellValue(FocusedRowHandle, column);
        }

        public void SetFocusedRowCellValue(DevExpress.XtraGrid.Columns.GridColumn column, object value)
        {
            SetRowCellValue(FocusedRowHandle, column, value);
        }

        public void MakeRowVisible(int rowHandle)
        {
        }

        /// <summary>Writes the open editor's value into its row.</summary>
        public void UpdateCurrentRow()
        {
            PostEditor();
        }
    

        public event RowStyleEventHandler RowStyle;

        public event RowClickEventHandler RowClick;

        /// <summary>The columns the rows are sorted by, in sort order.</summary>
        public System.Collections.Generic.List<GridColumn> SortedColumns
        {
            get
            {
                System.Collections.Generic.List<GridColumn> sorted = new System.Collections.Generic.List<GridColumn>();
                foreach (GridColumn column in Columns)
                {
                    if (column.SortOrder != DevExpress.Data.ColumnSortOrder.None)
                    {
                        sorted.Add(column);
                    }
                }
                return sorted;
            }
        }

        public void RaiseRowStyle(int rowHandle, AppearanceObject appearance)
        {
            RowStyle?.Invoke(this, new RowStyleEventArgs(rowHandle, appearance));
        }

        public void RaiseRowClick(System.Windows.Forms.MouseEventArgs e, int rowHandle)
        {
            RowClick?.Invoke(this, new RowClickEventArgs(e, rowHandle));
        }

        public void RaiseMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            MouseMove?.Invoke(this, e);
        }

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>Raised when a cell's editor opens for editing; the handler may replace its repository item.</summary>
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;

        public event System.Windows.Forms.MouseEventHandler MouseMove;

        /// <summary>The GridControl's data source.</summary>
        public object DataSource => GridControl?.DataSource;

        public void ExpandAllGroups()
        {
        }

        /// <summary>Group rows have the negative handles the grid shows above each group.</summary>
        public bool IsGroupRow(int rowHandle)
        {
            return rowHandle < 0 && GridRowOf(rowHandle) >= 0;
        }

        /// <summary>The rows of a group row: those one level below it, shown below it up to the next group row of its level or above.</summary>
        private List<int> GetChildRows(int rowHandle)
        {
            List<int> children = new List<int>();
            int gridRow = IsGroupRow(rowHandle) ? GridRowOf(rowHandle) + 1 : ShownRowCount;
            for (; gridRow < ShownRowCount && GetRowLevel(RowHandleAt(gridRow)) > GetRowLevel(rowHandle); gridRow++)
            {
                if (GetRowLevel(RowHandleAt(gridRow)) == GetRowLevel(rowHandle) + 1)
                {
                    children.Add(RowHandleAt(gridRow));
                }
            }
            return children;
        }

        public int GetChildRowCount(int rowHandle)
        {
            return GetChildRows(rowHandle).Count;
        }

        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            List<int> children = GetChildRows(rowHandle);
            return childIndex >= 0 && childIndex < children.Count ? children[childIndex] : GridControl.InvalidRowHandle;
        }

        /// <summary>The group row a data row is shown under.</summary>
        public int GetParentRowHandle(int rowHandle)
        {
            for (int gridRow = GridRowOf(rowHandle) - 1; rowHandle >= 0 && gridRow >= 0; gridRow--)
            {
                if (RowHandleAt(gridRow) < 0)
                {
                    return RowHandleAt(gridRow);
                }
            }
            return GridControl.InvalidRowHandle;
        }

        public void ExpandGroupRow(int rowHandle)
        {
        }

        /// <summary>Shows a row's values again (read anew from its data).</summary>
        public void RefreshRow(int rowHandle)
        {
            int gridRow = GridRowOf(rowHandle);
            if (GridControl != null && IsValidRowHandle(rowHandle) && gridRow < GridControl.Rows.Count)
            {
                foreach (DataGridViewColumn gridColumn in GridControl.Columns)
                {
                    GridControl.Rows[gridRow].Cells[gridColumn.Index].Value = GetRowCellValue(rowHandle, gridColumn.Tag as GridColumn);
                }
            }
            GridControl?.Invalidate();
        }

        internal override DevExpress.XtraEditors.Repository.RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column, bool forEditing = true)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, e);
            // the editor a cell is shown with comes from CustomRowCellEdit; the one it is edited with from CustomRowCellEditForEditing too
            if (forEditing)
            {
                CustomRowCellEditForEditing?.Invoke(this, e);
            }
            return e.RepositoryItem;
        }

        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            MakeRowVisible(rowHandle);
        }

        public void ClearGrouping()
        {
            foreach (GridColumn column in GroupedColumns)
            {
                column.GroupIndex = -1;
            }
        }

        public event MouseEventHandler MouseWheel;

        public int RowHeight { get; set; } = -1;
        public int ColumnPanelRowHeight { get; set; } = -1;
        public ScrollStyleFlags ScrollStyle { get; set; }
        public DevExpress.XtraGrid.Views.Base.ScrollVisibility VertScrollVisibility { get; set; }

        /// <summary>The first row shown at the top.</summary>
        public int TopRowIndex
        {
            get { return GridControl != null && GridControl.FirstDisplayedScrollingRowIndex >= 0 ? GridControl.FirstDisplayedScrollingRowIndex : 0; }
            set
            {
                if (GridControl != null && value >= 0 && value < GridControl.Rows.Count)
                    GridControl.FirstDisplayedScrollingRowIndex = value;
            }
        }


        public RowVisibleState IsRowVisible(int rowHandle)
        {
            int gridRow = GridRowOf(rowHandle);
            if (GridControl == null || gridRow < 0 || gridRow >= GridControl.Rows.Count)
                return RowVisibleState.Hidden;
            if (!GridControl.Rows[gridRow].Displayed)
                return RowVisibleState.Hidden;
            Rectangle row = GridControl.GetRowDisplayRectangle(gridRow, false);
            Rectangle full = GridControl.GetRowDisplayRectangle(gridRow, true);
            return row.Height == full.Height ? RowVisibleState.Visible : RowVisibleState.Partially;
        }

        protected internal void RaiseMouseWheel(MouseEventArgs e) => MouseWheel?.Invoke(this, e);

        public event CustomMasterRowEventHandler MasterRowExpanded;

        public void BeginSelection()
        {
        }

        public void EndSelection()
        {
        }

        public DevExpress.XtraGrid.Views.Base.BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            return relationIndex == 0 && GetMasterRowExpanded(rowHandle) ? GridControl.DetailView : null;
        }

        public void CollapseAllDetails()
        {
            GridControl?.ExpandMasterRow(null);
        }

        public void ShowCustomization()
        {
            if (CustomizationForm == null || CustomizationForm.IsDisposed)
            {
                CustomizationForm = new DevExpress.XtraGrid.Views.Grid.Customization.CustomizationForm(this);
            }
            CustomizationForm.Show();
        }
        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        /// <summary>Asked whether two cells of a column show as one (the stand-in draws each cell).</summary>
        public event CellMergeEventHandler CellMerge;

        /// <summary>Raised when a row fails validation.</summary>
        public event InvalidRowExceptionEventHandler InvalidRowException;
        /// <summary>The columns the rows are grouped by, in grouping order.</summary>
        public System.Collections.Generic.List<GridColumn> GroupedColumns
        {
            get
            {
                var grouped = new System.Collections.Generic.List<GridColumn>();
                foreach (GridColumn column in Columns)
                {
                    if (column.GroupIndex >= 0)
                    {
                        grouped.Add(column);
                    }
                }
                grouped.Sort((a, b) => a.GroupIndex.CompareTo(b.GroupIndex));
                return grouped;
            }
        }

        public int FixedLineWidth { get; set; }

        public event DragObjectOverEventHandler DragObjectOver;
        public event RowAllowEventHandler GroupRowCollapsing;
        public event EventHandler EndGrouping;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event EventHandler LostFocus;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler ColumnPositionChanged;

        /// <summary>Draws a group row: its level's group column's caption and value, unless a CustomDrawGroupRow handler draws it or changes text and colours.</summary>
        internal void DrawGroupRow(Graphics graphics, int rowHandle, Rectangle bounds, bool selected)
        {
            GridColumn column = GroupedColumns[GetRowLevel(rowHandle)];
            object value = GetRowCellValue(GetDataRowHandleByGroupRowHandle(rowHandle), column);
            var info = new GridGroupRowInfo(rowHandle, bounds, column.GetCaption() + ": " + value) { RowHandle = rowHandle, EditValue = value };
            var appearance = new AppearanceObject { BackColor = selected ? SystemColors.Highlight : SystemColors.Control, ForeColor = selected ? SystemColors.HighlightText : SystemColors.ControlText };
            var e = new RowObjectCustomDrawEventArgs(new DevExpress.Utils.Drawing.GraphicsCache(graphics), rowHandle, info, appearance);
            CustomDrawGroupRow?.Invoke(this, e);
            if (e.Handled)
            {
                return;
            }
            using (Brush back = new SolidBrush(appearance.BackColor))
            {
                graphics.FillRectangle(back, bounds);
            }
            TextRenderer.DrawText(graphics, info.GroupText, GridControl.Font, bounds, appearance.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        /// <summary>The indent of a group level (kept; the rows are not grouped here).</summary>
        public int LevelIndent { get; set; }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            int index = GridColumnIndex(column);
            if (GridControl != null && IsValidRowHandle(rowHandle) && index >= 0)
            {
                GridControl.InvalidateCell(index, GridRowOf(rowHandle));
            }
        }

        public void RefreshEditor(bool updateEditorValue)
        {
            GridControl?.Invalidate();
        }

        /// <summary>The first data row of a group row; a data row stands for itself.</summary>
        public int GetDataRowHandleByGroupRowHandle(int rowHandle)
        {
            return IsGroupRow(rowHandle) ? GetDataRowHandleByGroupRowHandle(GetChildRowHandle(rowHandle, 0)) : IsValidRowHandle(rowHandle) ? rowHandle : GridControl.InvalidRowHandle;
        }

        public int GetFocusedDataSourceRowIndex()
        {
            return GetDataSourceRowIndex(FocusedRowHandle);
        }

        /// <summary>Selects the rows from start to end (either order).</summary>
        public void SelectRows(int startRowHandle, int endRowHandle)
        {
            int first = Math.Min(startRowHandle, endRowHandle);
            int last = Math.Max(startRowHandle, endRowHandle);
            for (int rowHandle = first; rowHandle <= last; rowHandle++)
            {
                SelectRow(rowHandle);
            }
        }

        public void InvertRowSelection(int rowHandle)
        {
            if (IsRowSelected(rowHandle))
            {
                UnselectRow(rowHandle);
            }
            else
            {
                SelectRow(rowHandle);
            }
        }

        /// <summary>The handle of the row that shows the given object; InvalidRowHandle when none does.</summary>
        public int FindRow(object row)
        {
            for (int rowHandle = 0; rowHandle < RowCount; rowHandle++)
            {
                if (Equals(GetRow(rowHandle), row))
                {
                    return rowHandle;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        internal void RaiseColumnWidthChanged(GridColumn column)
        {
            ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(column));
        }

        internal void RaiseColumnPositionChanged(GridColumn column)
        {
            ColumnPositionChanged?.Invoke(column, EventArgs.Empty);
        }

        internal void RaiseLostFocus()
        {
            LostFocus?.Invoke(this, EventArgs.Empty);
        }
    
        public event RowCellClickEventHandler RowCellClick;

        /// <summary>
        /// Reports a click on a cell (the grid's mouse handling calls it).
        /// </summary>
        public void RaiseRowCellClick(System.Windows.Forms.MouseEventArgs e, int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, rowHandle, column));
        }

        private readonly System.Collections.Generic.List<DevExpress.XtraGrid.Views.Base.GridCell> mSelectedCells = new System.Collections.Generic.List<DevExpress.XtraGrid.Views.Base.GridCell>();

        /// <summary>
        /// The selected cells, by row and column: in cell selection (MultiSelect, CellSelect) those of the grid, which the mouse,
        /// SelectAll, ClearSelection and SelectCell select; otherwise the focused cell, selected when the focus moved, and the cells
        /// SelectCell/SelectCells added since.
        /// </summary>
        public DevExpress.XtraGrid.Views.Base.GridCell[] GetSelectedCells()
        {
            if (!IsCellSelection)
            {
                return mSelectedCells.ToArray();
            }
            return GridControl.SelectedCells.Cast<DataGridViewCell>().Where(c => IsValidRowHandle(RowHandleAt(c.RowIndex))).OrderBy(c => c.RowIndex).ThenBy(c => c.OwningColumn.DisplayIndex)
                .Select(c => new DevExpress.XtraGrid.Views.Base.GridCell(RowHandleAt(c.RowIndex), (GridColumn)c.OwningColumn.Tag)).ToArray();
        }

        /// <summary>Cells, not rows, are selected (MultiSelect in CellSelect mode): the grid selects them.</summary>
        internal bool IsCellSelection => GridControl != null && OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect;

        private void SelectFocusedCell()
        {
            mSelectedCells.Clear();
            if (FocusedColumn != null)
                SelectCell(FocusedRowHandle, FocusedColumn);
        }

        public void SelectCell(int rowHandle, GridColumn column)
        {
            if (IsCellSelection)
            {
                if (GridRowOf(rowHandle) >= 0 && GridColumnIndex(column) >= 0)
                    GridControl.Rows[GridRowOf(rowHandle)].Cells[GridColumnIndex(column)].Selected = true;
            }
            else if (!mSelectedCells.Exists(c => c.RowHandle == rowHandle && c.Column == column))
                mSelectedCells.Add(new DevExpress.XtraGrid.Views.Base.GridCell(rowHandle, column));
        }

        /// <summary>Selects the block of cells between two corners (rows and visible columns).</summary>
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
        {
            int firstColumn = System.Math.Min(startColumn.AbsoluteIndex, endColumn.AbsoluteIndex);
            int lastColumn = System.Math.Max(startColumn.AbsoluteIndex, endColumn.AbsoluteIndex);
            for (int row = System.Math.Min(startRowHandle, endRowHandle); row <= System.Math.Max(startRowHandle, endRowHandle); row++)
                for (int column = firstColumn; column <= lastColumn; column++)
                    SelectCell(row, Columns[column]);
        }

        public bool Focus()
        {
            return GridControl != null && GridControl.Focus();
        }

        /// <summary>Raised when the column chooser closes.</summary>
        public event System.EventHandler HideCustomizationForm;

        /// <summary>Opens the column chooser (the stand-in has none to show).</summary>
        public void ColumnsCustomization()
        {
        }

        public void DestroyCustomization()
        {
            HideCustomizationForm?.Invoke(this, System.EventArgs.Empty);
        }

        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            return GetRowCellValue(GetRowHandle(listSourceRowIndex), fieldName);
        }

        public int IndicatorWidth { get; set; } = -1;

        public void InvalidateRow(int rowHandle)
        {
            Invalidate();
        }

        public bool DisableCurrencyManager { get; set; }

        public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;
        public event EventHandler Layout;
        public event EventHandler ColumnFilterChanged;

        private bool mFindPanelVisible;

        /// <summary>True while rows are dragged out of the grid.</summary>
        public bool IsDraggingState { get; set; }

        public int BestFitMaxRowCount { get; set; } = -1;

        public bool IsFindPanelVisible
        {
            get { return mFindPanelVisible; }
        }

        public void ShowFindPanel()
        {
            mFindPanelVisible = true;
        }

        public void HideFindPanel()
        {
            mFindPanelVisible = false;
        }

        /// <summary>The column shown at the visible index, or null.</summary>
        public GridColumn GetVisibleColumn(int visibleIndex)
        {
            List<GridColumn> columns = VisibleColumns;
            return visibleIndex >= 0 && visibleIndex < columns.Count ? columns[visibleIndex] : null;
        }

        protected void RaiseLayout()
        {
            Layout?.Invoke(this, EventArgs.Empty);
        }

        protected void RaiseColumnFilterChanged()
        {
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseShowFilterPopupListBox(FilterPopupListBoxEventArgs e)
        {
            ShowFilterPopupListBox?.Invoke(this, e);
        }

        public event DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler InitNewRow;

        public event System.EventHandler RowCountChanged;

        /// <summary>
        /// Fits the columns to their contents (the flag is ignored).
        /// </summary>
        public void BestFitColumns(bool applyAutoWidth)
        {
            BestFitColumns();
        }

        protected void RaiseInitNewRow(int rowHandle)
        {
            InitNewRow?.Invoke(this, new DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs(rowHandle));
        }

        /// <summary>
        /// Adds a row through the list's AddNew, focuses it in the focused column and raises InitNewRow; the stand-in
        /// commits the row (EndNew) at once.
        /// </summary>
        public void AddNewRow()
        {
            System.Collections.IList list = GridControl?.DataList;
            object row = list is System.ComponentModel.IBindingList bindingList && bindingList.AllowNew ? bindingList.AddNew() : null;
            if (row == null)
            {
                return;
            }
            int rowHandle = FindRow(row);
            FocusedRowHandle = rowHandle;
            RaiseInitNewRow(rowHandle);
            (list as System.ComponentModel.ICancelAddNew)?.EndNew(list.IndexOf(row));
        }

        protected void RaiseRowCountChanged()
        {
            RowCountChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
