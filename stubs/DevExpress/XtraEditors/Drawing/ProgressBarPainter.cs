// Stand-in for DevExpress.XtraEditors.Drawing.ProgressBarPainter (third-party DevExpress).
namespace DevExpress.XtraEditors.Drawing
{
    public class ProgressBarPainter : BaseEditPainter
    {
    }
}
