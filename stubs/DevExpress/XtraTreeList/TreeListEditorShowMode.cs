// Stand-in for DevExpress.XtraTreeList.TreeListEditorShowMode (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public enum TreeListEditorShowMode
    {
        Default,
        MouseDown,
        MouseUp,
        Click,
        MouseDownFocused,
        DoubleClick
    }
}
