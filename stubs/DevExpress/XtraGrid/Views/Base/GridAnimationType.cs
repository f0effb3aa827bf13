// Stand-in for DevExpress.XtraGrid.Views.Base.GridAnimationType (third-party DevExpress): which cells a grid animates.
namespace DevExpress.XtraGrid.Views.Base
{
    public enum GridAnimationType
    {
        Default,
        AnimateAllContent,
        AnimateFocusedItem,
        NeverAnimate
    }
}
