// Stand-in for DevExpress.XtraEditors.Controls.PopupBorderStyles (third-party DevExpress): the border of a popup.
namespace DevExpress.XtraEditors.Controls
{
    public enum PopupBorderStyles
    {
        Default,
        Simple,
        Flat,
        Style3D,
        NoBorder
    }
}
