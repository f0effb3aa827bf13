// Stand-in for DevExpress.XtraEditors.Controls.ExceptionMode (third-party DevExpress): what a grid does with a value
// that validation rejected.
namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode
    {
        DisplayError,
        NoAction
    }
}
