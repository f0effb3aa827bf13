// Stand-in for DevExpress.XtraEditors.Controls.TextEditStyles (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        HideTextEditor,
        DisableTextEditor
    }
}
