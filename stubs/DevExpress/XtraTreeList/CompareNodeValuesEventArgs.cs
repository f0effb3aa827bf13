// Stand-in for DevExpress.XtraTreeList.CompareNodeValuesEventArgs (third-party DevExpress): lets a handler compare two nodes' values of a column for sorting.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object nodeValue1, object nodeValue2, TreeListColumn column, int result)
        {
            Node1 = node1;
            Node2 = node2;
            NodeValue1 = nodeValue1;
            NodeValue2 = nodeValue2;
            Column = column;
            Result = result;
        }
        public TreeListNode Node1 { get; }
        public TreeListNode Node2 { get; }
        public object NodeValue1 { get; }
        public object NodeValue2 { get; }
        public TreeListColumn Column { get; }
        public int Result { get; set; }

        public System.Windows.Forms.SortOrder SortOrder => Column == null ? System.Windows.Forms.SortOrder.None : Column.SortOrder;
    }
}
