// Stand-in for DevExpress.XtraEditors.Controls.CheckStyles (third-party DevExpress): how a check editor draws its box.
namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles
    {
        Standard,
        UserDefined,
        Radio,
        Style1
    }
}
