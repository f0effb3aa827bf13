// Stand-in for DevExpress.XtraTreeList.Menu.TreeListColumnMenu (third-party DevExpress): the popup menu of a tree list's column.
namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListColumnMenu : TreeListMenu
    {
        public TreeListColumnMenu(TreeList treeList)
            : base(treeList, TreeListMenuType.Column)
        {
        }
    }
}
