// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo (third-party DevExpress): the shown cells of a grid view.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo
    {
        private readonly GridView mView;

        public GridViewInfo(GridView view)
        {
            mView = view;
            GridControl grid = view.GridControl;
            // Both widths are read once, from the hosting WinForms grid's display width and its
            // visible DataGridView columns, so they go stale after resizing; DevExpress fills
            // ViewRects in each layout pass.
            ViewRects.ColumnPanelWidth = grid?.DisplayRectangle.Width ?? 0;
            ViewRects.ColumnTotalWidth = grid?.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width) ?? 0;
        }

        public GridView View => mView;

        public GridViewRects ViewRects { get; } = new GridViewRects();

        public GridCellInfo GetGridCellInfo(GridHitInfo hitInfo)
        {
            return hitInfo == null || !hitInfo.InRowCell ? null : GetGridCellInfo(hitInfo.RowHandle, hitInfo.Column);
        }

        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            int index = mView.GridColumnIndex(column);
            if (index < 0 || !mView.IsValidRowHandle(rowHandle))
            {
                return null;
            }
            // Bounds come from DataGridView.GetCellDisplayRectangle, which gives an empty
            // rectangle for a cell off screen, where DevExpress gives null.
            Rectangle bounds = mView.GridControl.GetCellDisplayRectangle(index, mView.GridRowOf(rowHandle), false);
            RepositoryItem editor = mView.GetRowCellRepositoryItem(rowHandle, column, false) ?? new RepositoryItemTextEdit();
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[editor.EditorTypeName];
            BaseEditViewInfo viewInfo = info != null ? info.CreateViewInfo(editor) : new BaseEditViewInfo(editor);
            viewInfo.EditValue = mView.GetRowCellValue(rowHandle, column);
            viewInfo.Bounds = new Rectangle(Point.Empty, bounds.Size);
            viewInfo.CalcViewInfo(null);
            return new GridCellInfo(rowHandle, column, bounds, editor, viewInfo);
        }

        public ScrollBarPresence HScrollBarPresence
        {
            get
            {
                GridControl grid = mView.GridControl;
                return grid != null && grid.Controls.OfType<HScrollBar>().Any(bar => bar.Visible) ? ScrollBarPresence.Visible : ScrollBarPresence.Hidden;
            }
        }

        /// <summary>The height the header and all rows need, at most the bounds' height.</summary>
        public int CalcRealViewHeight(Rectangle viewRect, bool includeHeader)
        {
            GridControl grid = mView.GridControl;
            if (grid == null)
            {
                return 0;
            }
            int height = includeHeader && grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0;
            if (mView.IsUpdateLocked)
            {
                // while updates are locked the grid still shows the rows of before: the view's data rows count, rows x row height
                height += (grid.DataList?.Count ?? 0) * grid.RowTemplate.Height;
            }
            else
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    height += row.Height;
                }
            }
            return System.Math.Min(height + 2, viewRect.Height);
        }

        /// <summary>The shown row with the given handle and its bounds; null when it is not shown.</summary>
        public GridRowInfo GetGridRowInfo(int rowHandle)
        {
            GridControl grid = mView.GridControl;
            if (grid == null || mView.GridRowOf(rowHandle) < 0)
            {
                return null;
            }
            Rectangle bounds = grid.GetRowDisplayRectangle(mView.GridRowOf(rowHandle), false);
            return bounds.IsEmpty ? null : new GridRowInfo(rowHandle, bounds);
        }

        /// <summary>The shown rows and their bounds.</summary>
        public System.Collections.Generic.List<GridRowInfo> RowsInfo
        {
            get
            {
                var rows = new System.Collections.Generic.List<GridRowInfo>();
                for (int i = 0; i < mView.RowCount; i++)
                {
                    GridRowInfo info = GetGridRowInfo(i);
                    if (info != null)
                    {
                        rows.Add(info);
                    }
                }
                return rows;
            }
        }
    }
}
