// Stand-in for DevExpress.XtraGrid.ColumnSortMode (third-party DevExpress).
namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText,
        Custom
    }
}
