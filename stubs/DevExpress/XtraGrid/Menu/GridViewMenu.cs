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
    
        public GridViewMenu(GridView view)
            : this(view, GridMenuType.User)
        {
        }

        /// <summary>
        /// Fills the menu; Init calls it.
        /// </summary>
        protected virtual void CreateItems()
        {
        }
    
        /// <summary>
        /// Refills the menu for the place the user clicked.
        /// </summary>
        public void Init(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo)
        {
            Items.Clear();
            CreateItems();
        }

        /// <summary>
        /// Opens the menu over the grid at a point in its coordinates.
        /// </summary>
        public void Show(System.Drawing.Point location)
        {
            Show(View.GridControl, location);
        }
    }
}
