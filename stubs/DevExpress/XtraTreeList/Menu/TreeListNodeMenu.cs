// Stand-in for DevExpress.XtraTreeList.Menu.TreeListNodeMenu (third-party DevExpress): the popup menu of a tree list's node.
namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListNodeMenu : TreeListMenu
    {
        public TreeListNodeMenu(TreeList treeList)
            : base(treeList, TreeListMenuType.Node)
        {
        }

        /// <summary>The node the menu was opened on.</summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
    }
}
