// Stand-in for DevExpress.XtraTreeList.Menu.TreeListNodeMenu (third-party DevExpress): the popup menu of a tree list's node.
namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListNodeMenu : TreeListMenu
    {
        public TreeListNodeMenu(TreeList treeList)
            : base(treeList, TreeListMenuType.Node)
        {
        }
    }
}
