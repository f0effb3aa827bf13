// Stand-in for DevExpress.XtraEditors.Drawing.ColorEditPainter (third-party DevExpress): paints a colour editor.
namespace DevExpress.XtraEditors.Drawing
{
    public class ColorEditPainter : ButtonEditPainter
    {
    }
}
