// Stand-in for DevExpress.XtraGrid.Menu.GridViewMenu (third-party DevExpress): a grid's popup menu.
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view, GridMenuType menuType)
        {
            View = view;
            MenuType = menuType;
        }

        public GridView View { get; }
        public GridMenuType MenuType { get; }
    }
}
