// Stand-in for DevExpress.XtraEditors.Drawing.CheckEditPainter (third-party DevExpress).
namespace DevExpress.XtraEditors.Drawing
{
    public class CheckEditPainter : BaseEditPainter
    {
    }
}
