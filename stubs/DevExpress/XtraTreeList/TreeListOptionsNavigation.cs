// Stand-in for DevExpress.XtraTreeList.TreeListOptionsNavigation (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsNavigation
    {
        public bool AutoFocusNewNode { get; set; }
    }
}
