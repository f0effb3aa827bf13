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
        /// <summary>The row the cell belongs to.</summary>
        public RowInfo RowInfo { get; set; }

        /// <summary>The bounds of the cell.</summary>
        public System.Drawing.Rectangle Bounds { get; set; }

        /// <summary>Lays the cell's editor out inside bounds.</summary>
        public void CalcViewInfo(System.Drawing.Graphics g, System.Drawing.Point mousePos, System.Drawing.Rectangle bounds)
        {
            Bounds = bounds;
            EditorViewInfo.Bounds = bounds;
        }
    }
}
