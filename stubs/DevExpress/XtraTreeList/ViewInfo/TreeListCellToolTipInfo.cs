// Stand-in for DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo (third-party DevExpress).
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListCellToolTipInfo
    {
        public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column, object cellObject)
        {
            Node = node;
            Column = column;
            CellObject = cellObject;
        }

        public TreeListNode Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public object CellObject { get; private set; }

        public override bool Equals(object obj)
        {
            TreeListCellToolTipInfo other = obj as TreeListCellToolTipInfo;
            return other != null && other.Node == Node && other.Column == Column;
        }

        public override int GetHashCode()
        {
            return (Node == null ? 0 : Node.GetHashCode()) ^ (Column == null ? 0 : Column.GetHashCode());
        }
    }
}
