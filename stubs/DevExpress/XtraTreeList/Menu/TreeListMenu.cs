// Stand-in for DevExpress.XtraTreeList.Menu.TreeListMenu (third-party DevExpress): a TreeList's popup menu.
using DevExpress.Utils.Menu;

namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeList treeList, TreeListMenuType menuType)
        {
            TreeList = treeList;
            MenuType = menuType;
        }

        public TreeList TreeList { get; }
        public TreeListMenuType MenuType { get; }
    }
}
