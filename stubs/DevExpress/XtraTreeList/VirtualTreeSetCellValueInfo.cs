// Stand-in for DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo (third-party DevExpress): hands an edited cell
// value to a virtual data source.
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object node, TreeListColumn column, object oldCellData, object newCellData)
        {
            Node = node;
            Column = column;
            OldCellData = oldCellData;
            NewCellData = newCellData;
        }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public object OldCellData { get; }
        public object NewCellData { get; }
        public bool Cancel { get; set; }
    }
}
