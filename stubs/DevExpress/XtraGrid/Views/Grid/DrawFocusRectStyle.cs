// Stand-in for DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }
}
