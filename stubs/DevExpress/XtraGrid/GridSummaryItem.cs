// Stand-in for DevExpress.XtraGrid.GridSummaryItem (third-party DevExpress): a summary shown under a column.
namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
    }
}
