// Stand-in for DevExpress.XtraTreeList.ViewInfo.CellInfo (third-party DevExpress): a node cell with its editor.
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class CellInfo
    {
        public CellInfo(TreeListColumn column, RepositoryItem item, BaseEditViewInfo editorViewInfo)
        {
            Column = column;
            Item = item;
            EditorViewInfo = editorViewInfo;
        }

        public TreeListColumn Column { get; }
        public RepositoryItem Item { get; }
        public BaseEditViewInfo EditorViewInfo { get; }
    }
}
