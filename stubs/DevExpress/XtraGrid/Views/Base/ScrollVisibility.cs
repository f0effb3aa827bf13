// Stand-in for DevExpress.XtraGrid.Views.Base.ScrollVisibility (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility
    {
        Auto = 0,
        Never = 1,
        Always = 2
    }
}
