// Stand-in for DevExpress.XtraEditors.NavigatorButtonsTextLocation (third-party DevExpress).
namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation
    {
        None,
        Begin,
        Center,
        End
    }
}
