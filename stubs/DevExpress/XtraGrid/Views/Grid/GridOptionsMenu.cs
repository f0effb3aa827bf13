// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsMenu (third-party DevExpress): which menus a grid view shows.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }
}
