// Stand-in for DevExpress.XtraGrid.Columns.ColumnFilterInfo (third-party DevExpress): a filter condition in criteria text.
namespace DevExpress.XtraGrid.Columns
{
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo()
            : this("")
        {
        }

        public ColumnFilterInfo(string filterString)
        {
            FilterString = filterString ?? "";
        }

        public string FilterString { get; }

        public ColumnFilterInfo(GridColumn column, object value)
            : this(column != null ? "[" + column.FieldName + "] = " + System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : "")
        {
            Value = value;
        }

        /// <summary>The value the column is filtered on, if the filter was made from one.</summary>
        public object Value { get; }
    }
}
