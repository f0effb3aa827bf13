// Stand-in for DevExpress.XtraEditors.Drawing.BaseEditPainter (third-party DevExpress): paints an editor's background.
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            DrawContent(info);
        }

        protected virtual void DrawContent(ControlGraphicsInfoArgs info)
        {
            // Fills the background only, whereas the real painter also draws borders.
            using (var brush = info.ViewInfo.PaintAppearance.GetBackBrush(info.Cache))
            {
                info.Cache.FillRectangle(brush, info.Bounds);
            }
        }
    }
}
