// Stand-in for DevExpress.XtraEditors.Controls.ExceptionMode (third-party DevExpress): what an editor does with an invalid value.
namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode
    {
        DisplayError = 0,
        ThrowException = 1,
        NoAction = 2,
        Ignore = 3,
    }
}
