// Stand-in for DevExpress.XtraGrid.Menu.GridViewMenu (third-party DevExpress): a grid's popup menu.
using DevExpress.Utils.Menu;

namespace DevExpress.XtraGrid.Views.Grid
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
