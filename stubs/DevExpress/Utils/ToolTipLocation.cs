// Stand-in for DevExpress.Utils.ToolTipLocation (third-party DevExpress): where a hint shows relative to its control.
namespace DevExpress.Utils
{
    public enum ToolTipLocation
    {
        Default,
        Fixed,
        BottomLeft,
        BottomRight,
        TopLeft,
        TopRight
    }
}
