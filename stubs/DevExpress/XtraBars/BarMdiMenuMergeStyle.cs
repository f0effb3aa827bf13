// Stand-in for DevExpress.XtraBars.BarMdiMenuMergeStyle (third-party DevExpress).
namespace DevExpress.XtraBars
{
    public enum BarMdiMenuMergeStyle
    {
        Always,
        WhenChildActivated,
        OnlyWhenChildMaximized,
        Never
    }
}
