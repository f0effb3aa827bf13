// Stand-in for DevExpress.XtraEditors.Controls.ClosedEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}
