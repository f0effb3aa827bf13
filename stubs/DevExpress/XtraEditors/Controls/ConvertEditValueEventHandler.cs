// Stand-in for DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
}
