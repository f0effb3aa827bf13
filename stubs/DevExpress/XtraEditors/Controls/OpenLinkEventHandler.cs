// Stand-in for DevExpress.XtraEditors.Controls.OpenLinkEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}
