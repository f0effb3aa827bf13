// Stand-in for DevExpress.XtraEditors.ViewInfo.TextEditViewInfo (third-party DevExpress): where the text box lies.
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        public Rectangle MaskBoxRect { get; set; }

        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            // Here the mask box fills the content area; DevExpress reserves context-image room.
            MaskBoxRect = ContentRect;
        }

        public override EditHitInfo CalcHitInfo(Point p)
        {
            return MaskBoxRect.Contains(p) ? new EditHitInfo(p, EditHitTest.MaskBox, null) : base.CalcHitInfo(p);
        }

        public Image ContextImage { get; set; }
    }
}
