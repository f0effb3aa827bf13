// Stand-in for DevExpress.XtraVerticalGrid.ViewInfo.BaseViewInfo (third-party DevExpress).
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class BaseViewInfo
    {
        private readonly VGridControlBase mGrid;

        public BaseViewInfo(VGridControlBase grid)
        {
            mGrid = grid;
        }

        public RowValueInfo GetRowValueInfo(BaseRow row, int recordIndex, int cellIndex)
        {
            if (row == null || recordIndex < 0 || recordIndex >= mGrid.RecordCount)
            {
                return null;
            }
            RepositoryItem item = row.Properties.RowEdit ?? new RepositoryItemTextEdit();
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[item.EditorTypeName];
            BaseEditViewInfo viewInfo = info != null ? info.CreateViewInfo(item) : new BaseEditViewInfo(item);
            viewInfo.EditValue = mGrid.GetCellValue(row, recordIndex);
            return new RowValueInfo(item, viewInfo);
        }

        /// <summary>The shown editor rows; their value cells take the grid's width right of the row headers.</summary>
        public System.Collections.Generic.List<BaseRowViewInfo> RowsViewInfo
        {
            get
            {
                var rows = new System.Collections.Generic.List<BaseRowViewInfo>();
                int headerWidth = mGrid.RowHeadersVisible ? mGrid.RowHeadersWidth : 0;
                var rect = new System.Drawing.Rectangle(headerWidth, 0, System.Math.Max(0, mGrid.ClientSize.Width - headerWidth), 16);
                foreach (BaseRow row in mGrid.Rows)
                {
                    // Every top-level row gets the same rectangle in this stub, 16 pixels high at
                    // the top of the grid, and child rows are left out; DevExpress gives each
                    // shown row its own bounds down the grid.
                    rows.Add(new EditorRowViewInfo(row, rect));
                }
                return rows;
            }
        }
    }
}
