// Stand-in for DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode (third-party DevExpress): when group footers show.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode
    {
        Hidden,
        VisibleIfExpanded,
        VisibleAlways
    }
}
