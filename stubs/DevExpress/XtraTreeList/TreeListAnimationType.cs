// Stand-in for DevExpress.XtraTreeList.TreeListAnimationType (third-party DevExpress): how a tree list animates (the stand-in does not).
namespace DevExpress.XtraTreeList
{
    public enum TreeListAnimationType
    {
        Default,
        AnimateAllContent,
        AnimateFocusedNode,
        NeverAnimate
    }
}
