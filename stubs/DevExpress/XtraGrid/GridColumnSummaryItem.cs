// Stand-in for DevExpress.XtraGrid.GridColumnSummaryItem (third-party DevExpress): a column footer summary.
namespace DevExpress.XtraGrid
{
    public class GridColumnSummaryItem : GridSummaryItem
    {
    }
}
