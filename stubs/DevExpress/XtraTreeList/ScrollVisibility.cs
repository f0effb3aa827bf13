// Stand-in for DevExpress.XtraTreeList.ScrollVisibility (third-party DevExpress): when a scroll bar shows.
namespace DevExpress.XtraTreeList
{
    public enum ScrollVisibility
    {
        Never,
        Always,
        Auto
    }
}
