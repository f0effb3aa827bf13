// Stand-in for DevExpress.Data.ColumnSortOrder (third-party DevExpress).
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
