// Stand-in for DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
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
