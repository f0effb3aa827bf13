// Stand-in for DevExpress.XtraVerticalGrid.TreeButtonStyle (third-party DevExpress): the expand buttons of a vertical grid's category rows.
namespace DevExpress.XtraVerticalGrid
{
    public enum TreeButtonStyle
    {
        Default,
        ExplorerBar,
        TreeView,
        Symbols
    }
}
