// Stand-in for DevExpress.XtraTreeList.ViewInfo.RowInfo (third-party DevExpress): the cells of a shown node.
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        public RowInfo(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }

        /// <summary>
        /// Each call builds a new CellInfo with a fresh editor view info and unset Bounds, whereas
        /// DevExpress returns the cell already laid out in Cells.
        /// </summary>
        public CellInfo this[TreeListColumn column]
        {
            get
            {
                if (column == null)
                {
                    return null;
                }
                RepositoryItem item = column.ColumnEdit ?? new RepositoryItemTextEdit();
                EditorClassInfo info = EditorRegistrationInfo.Default.Editors[item.EditorTypeName];
                BaseEditViewInfo viewInfo = info != null ? info.CreateViewInfo(item) : new BaseEditViewInfo(item);
                viewInfo.EditValue = Node.GetValue(column);
                return new CellInfo(column, item, viewInfo);
            }
        }

        /// <summary>The bounds of the shown node.</summary>
        public System.Drawing.Rectangle Bounds => Node.TreeNode.Bounds;
        /// <summary>The grid lines of the row.</summary>
        public System.Collections.ArrayList Lines { get; } = new System.Collections.ArrayList();

        /// <summary>The cells of the row.</summary>
        public System.Collections.ArrayList Cells { get; } = new System.Collections.ArrayList();
    }
}
