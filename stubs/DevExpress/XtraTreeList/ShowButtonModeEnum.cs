// Stand-in for DevExpress.XtraTreeList.ShowButtonModeEnum (third-party DevExpress).
namespace DevExpress.XtraTreeList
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
