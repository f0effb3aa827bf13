// Stand-in for DevExpress.XtraEditors.Controls.ExceptionMode (third-party DevExpress): how an editor reacts to an invalid value.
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
