// Stand-in for DevExpress.XtraEditors.Drawing.TextEditPainter (third-party DevExpress).
namespace DevExpress.XtraEditors.Drawing
{
    public class TextEditPainter : BaseEditPainter
    {
    }
}
