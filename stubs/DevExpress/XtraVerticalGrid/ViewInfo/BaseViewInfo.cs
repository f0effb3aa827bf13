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
    }
}
