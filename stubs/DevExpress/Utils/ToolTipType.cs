// Stand-in for DevExpress.Utils.ToolTipType (third-party DevExpress).
namespace DevExpress.Utils
{
    public enum ToolTipType
    {
        Default,
        Standard,
        SuperTip,
        Flyout
    }
}
