// Stand-in for DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}
