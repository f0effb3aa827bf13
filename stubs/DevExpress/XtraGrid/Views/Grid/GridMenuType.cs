// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMenuType (third-party DevExpress): where a grid menu opens.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType
    {
        User,
        Column,
        Group,
        Summary,
        Row,
        AutoFilter
    }
}
