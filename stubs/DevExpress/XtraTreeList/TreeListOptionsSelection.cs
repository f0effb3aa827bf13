// Stand-in for DevExpress.XtraTreeList.TreeListOptionsSelection (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool SelectNodesOnRightClick { get; set; }
    }
}
