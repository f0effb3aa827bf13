// Stand-in for DevExpress.XtraVerticalGrid.ShowButtonModeEnum (third-party DevExpress): when a vertical grid shows editor buttons.
namespace DevExpress.XtraVerticalGrid
{
    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedRow,
        ShowForFocusedCell,
        ShowOnlyInEditor
    }
}
