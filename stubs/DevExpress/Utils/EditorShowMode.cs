// Stand-in for DevExpress.Utils.EditorShowMode (third-party DevExpress): when a grid cell opens its editor.
namespace DevExpress.Utils
{
    public enum EditorShowMode
    {
        Default,
        MouseDown,
        MouseUp,
        Click,
        MouseDownFocused
    }
}
