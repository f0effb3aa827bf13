// Stand-in for DevExpress.XtraGrid.Views.Grid.RowVisibleState (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum RowVisibleState
    {
        Hidden = 0,
        Visible = 1,
        Partially = 2
    }
}
