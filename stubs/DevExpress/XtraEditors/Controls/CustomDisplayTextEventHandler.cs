// Stand-in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}
