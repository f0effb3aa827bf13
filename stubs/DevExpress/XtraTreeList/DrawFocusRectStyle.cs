// Stand-in for DevExpress.XtraTreeList.DrawFocusRectStyle (third-party DevExpress): how the focused cell is framed.
namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus
    }
}
