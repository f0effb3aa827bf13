// Stand-in for DevExpress.XtraTreeList.TreeListOptionsNavigation (third-party DevExpress): keyboard navigation options.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsNavigation
    {
        public bool AutoMoveRowFocus { get; set; }
    
        public bool AutoFocusNewNode { get; set; }
        public bool UseTabKey { get; set; }
    }
}
