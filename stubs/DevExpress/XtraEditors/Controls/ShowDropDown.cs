// Stand-in for DevExpress.XtraEditors.Controls.ShowDropDown (third-party DevExpress): when a combo opens its list.
namespace DevExpress.XtraEditors.Controls
{
    public enum ShowDropDown
    {
        Never,
        SingleClick,
        DoubleClick
    }
}
