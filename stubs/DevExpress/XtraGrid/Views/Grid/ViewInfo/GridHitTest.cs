// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest (third-party DevExpress): what a point of a grid hits.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None,
        Row,
        RowCell,
        Column
    }
}
