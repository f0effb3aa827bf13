// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsNavigation (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsNavigation
    {
        public bool UseTabKey { get; set; } = true;
        public bool AutoFocusNewRow { get; set; }
    }
}
