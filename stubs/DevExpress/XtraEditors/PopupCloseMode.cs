// Stand-in for DevExpress.XtraEditors.PopupCloseMode (third-party DevExpress): why a popup closed.
namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode
    {
        Normal,
        Cancel,
        Immediate,
        CloseUpKey,
        ButtonClick
    }
}
