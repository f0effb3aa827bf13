// Stand-in for DevExpress.XtraVerticalGrid.ViewInfo.RowValueInfo (third-party DevExpress): a shown value cell and its editor.
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class RowValueInfo
    {
        public RowValueInfo(RepositoryItem item, BaseEditViewInfo editorViewInfo)
        {
            Item = item;
            EditorViewInfo = editorViewInfo;
        }

        public RepositoryItem Item { get; }
        public BaseEditViewInfo EditorViewInfo { get; }
    }
}
