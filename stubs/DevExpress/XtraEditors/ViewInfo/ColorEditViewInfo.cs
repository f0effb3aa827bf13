// Stand-in for DevExpress.XtraEditors.ViewInfo.ColorEditViewInfo (third-party DevExpress): lays out the colour box of a
// colour editor inside its text area.
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class ColorEditViewInfo : ButtonEditViewInfo
    {
        protected Rectangle fColorBoxRect;

        public ColorEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        public new RepositoryItemColorEdit Item => base.Item as RepositoryItemColorEdit;

        public Rectangle ColorBoxRect => fColorBoxRect;

        public int ColorIndent => 2;

        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            fColorBoxRect = Rectangle.Inflate(MaskBoxRect, -ColorIndent, -ColorIndent);
            CalcColorBoxRect();
        }

        protected virtual void CalcColorBoxRect()
        {
        }
    }
}
