// Stand-in for DevExpress.XtraEditors.Controls.ButtonPressedEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
