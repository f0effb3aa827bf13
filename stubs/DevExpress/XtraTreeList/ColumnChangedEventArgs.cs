// Stand-in for DevExpress.XtraTreeList.ColumnChangedEventArgs (third-party DevExpress): a column's settings (such as its visibility) changed.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class ColumnChangedEventArgs : EventArgs
    {
        public ColumnChangedEventArgs(TreeListColumn column)
        {
            Column = column;
        }
        public TreeListColumn Column { get; }
    }
}
