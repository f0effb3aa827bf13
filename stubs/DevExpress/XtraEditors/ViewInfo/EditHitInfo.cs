// Stand-in for DevExpress.XtraEditors.ViewInfo.EditHitInfo (third-party DevExpress).
using System.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class EditHitInfo
    {
        public EditHitInfo(Point hitPoint, EditHitTest hitTest, object hitObject)
        {
            HitPoint = hitPoint;
            HitTest = hitTest;
            HitObject = hitObject;
        }

        public Point HitPoint { get; }
        public EditHitTest HitTest { get; }
        public object HitObject { get; }
    }
}
