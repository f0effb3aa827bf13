// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.ScrollBarPresence (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum ScrollBarPresence
    {
        Calculable,
        Hidden,
        Visible
    }
}
