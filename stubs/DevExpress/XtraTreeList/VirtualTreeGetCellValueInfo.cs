// Stand-in for DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo (third-party DevExpress): asks a virtual data
// source for the value of a cell.
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public object CellData { get; set; }
    }
}
