// Stand-in for DevExpress.XtraTreeList.Menu.TreeListMenuType (third-party DevExpress).
namespace DevExpress.XtraTreeList.Menu
{
    public enum TreeListMenuType
    {
        User,
        Column,
        Summary,
        Node
    }
}
