// Stand-in for DevExpress.XtraTreeList.FocusedColumnChangedEventArgs (third-party DevExpress).
using System;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(TreeListColumn column, TreeListColumn oldColumn)
        {
            OldColumn = oldColumn;
            Column = column;
        }

        public TreeListColumn OldColumn { get; }
        public TreeListColumn Column { get; }
    }
}
