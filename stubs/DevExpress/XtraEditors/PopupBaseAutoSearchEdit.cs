// Stand-in for DevExpress.XtraEditors.PopupBaseAutoSearchEdit (third-party DevExpress).
namespace DevExpress.XtraEditors
{
    public class PopupBaseAutoSearchEdit : PopupBaseEdit
    {
    }
}
