// Stand-in for DevExpress.XtraVerticalGrid.HitInfoTypeEnum (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid
{
    public enum HitInfoTypeEnum
    {
        None,
        Empty,
        HeaderCell,
        Value,
        ExpandButton,
        RowEdge
    }
}
