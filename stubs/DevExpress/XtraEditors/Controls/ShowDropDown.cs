// Stand-in for DevExpress.XtraEditors.Controls.ShowDropDown (third-party DevExpress): when a combo's drop-down opens.
namespace DevExpress.XtraEditors.Controls
{
    public enum ShowDropDown
    {
        SingleClick,
        DoubleClick,
        Never,
    }
}
