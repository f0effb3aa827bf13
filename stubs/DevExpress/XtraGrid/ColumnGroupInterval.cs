// Stand-in for DevExpress.XtraGrid.ColumnGroupInterval (third-party DevExpress): how a column's rows are grouped.
namespace DevExpress.XtraGrid
{
    public enum ColumnGroupInterval
    {
        Default,
        Value,
        Date,
        DisplayText,
        Alphabetical
    }
}
