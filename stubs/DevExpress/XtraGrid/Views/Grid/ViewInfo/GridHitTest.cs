// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest (third-party DevExpress): the element of a grid under a point.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None,
        Column,
        RowCell,
        Row,
        EmptyRow,
        GroupRowCell,
        RowIndicator,
        RowGroupButton
    }
}
