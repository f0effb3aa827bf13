// Stand-in for DevExpress.XtraEditors.Controls.ExceptionMode (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode
    {
        DisplayError,
        ThrowException,
        NoAction,
        Ignore
    }
}
