// Stand-in for DevExpress.XtraEditors.Controls.ChangingEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}
