// Stand-in for DevExpress.XtraEditors.Controls.PictureSizeMode (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom,
        Squeeze
    }
}
