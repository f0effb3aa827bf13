// Stand-in for DevExpress.Data.ColumnSortOrder (third-party DevExpress): the sort direction of a column.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
