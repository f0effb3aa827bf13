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
    

        public DevExpress.Data.ColumnSortOrder SortOrder { get { return Column != null ? Column.SortOrder : DevExpress.Data.ColumnSortOrder.None; } }

        /// <summary>The column's value of the first row.</summary>
        public object Value1 { get { return GetValue(RowObject1); } }

        /// <summary>The column's value of the second row.</summary>
        public object Value2 { get { return GetValue(RowObject2); } }

        public int ListSourceRowIndex1 { get; set; } = -1;
        public int ListSourceRowIndex2 { get; set; } = -1;

        /// <summary>
        /// Reads the property named by FieldName from the row object, so unbound columns give null,
        /// whereas DevExpress takes values from the view's data, unbound columns included.
        /// </summary>
        private object GetValue(object row)
        {
            if (row == null || Column == null) return null;
            System.ComponentModel.PropertyDescriptor property = System.ComponentModel.TypeDescriptor.GetProperties(row)[Column.FieldName];
            return property != null ? property.GetValue(row) : null;
        }
    }
}
