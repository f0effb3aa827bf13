// Stand-in for DevExpress.XtraGrid.GridLevelTree (third-party DevExpress).
namespace DevExpress.XtraGrid
{
    public class GridLevelTree : GridLevelNode
    {
    }
}
