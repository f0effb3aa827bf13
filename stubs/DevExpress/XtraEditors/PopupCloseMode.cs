// Stand-in for DevExpress.XtraEditors.PopupCloseMode (third-party DevExpress): how a popup editor's popup closes.
namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode
    {
        Normal,
        Cancel,
        Immediate,
        CloseUpKey,
        ButtonClick,
    }
}
