// Stand-in for DevExpress.Utils.ToolTipAnchor (third-party DevExpress).
namespace DevExpress.Utils
{
    public enum ToolTipAnchor
    {
        Default,
        Object,
        Cursor
    }
}
