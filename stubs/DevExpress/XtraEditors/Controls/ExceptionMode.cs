// Stand-in for DevExpress.XtraEditors.Controls.ExceptionMode (third-party DevExpress): what an editor does with an invalid value.
namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode
    {
        DisplayError,
        ThrowException,
        NoAction,
        Ignore,
    }
}
