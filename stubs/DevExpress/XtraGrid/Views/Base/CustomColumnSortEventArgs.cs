// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs (third-party DevExpress): asks the order of two rows.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object rowObject1, object rowObject2)
        {
            Column = column;
            RowObject1 = rowObject1;
            RowObject2 = rowObject2;
        }

        public GridColumn Column { get; private set; }
        public object RowObject1 { get; private set; }
        public object RowObject2 { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
}
