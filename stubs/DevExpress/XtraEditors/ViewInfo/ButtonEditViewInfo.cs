// Stand-in for DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo (third-party DevExpress): lays the buttons out at the
// edges and the text box between them.
using System.Collections;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class ButtonEditViewInfo : TextEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        public ArrayList LeftButtons { get; } = new ArrayList();
        public System.Collections.Generic.List<EditorButtonObjectInfoArgs> RightButtons { get; } = new System.Collections.Generic.List<EditorButtonObjectInfoArgs>();

        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            LeftButtons.Clear();
            RightButtons.Clear();
            Rectangle content = ContentRect;
            int height = content.Height;
            if (Item is RepositoryItemButtonEdit item)
            {
                foreach (EditorButton button in item.Buttons)
                {
                    if (!button.Visible)
                    {
                        continue;
                    }
                    // A button with no set width gets the content height plus two pixels, whereas
                    // DevExpress sizes it from the button painter and its glyph or caption.
                    int width = button.Width > 0 ? button.Width : height + 2;
                    var info = new EditorButtonObjectInfoArgs(button);
                    if (button.IsLeft)
                    {
                        info.Bounds = new Rectangle(content.Left, content.Top, width, height);
                        content.X += width;
                        content.Width -= width;
                        LeftButtons.Add(info);
                    }
                    else
                    {
                        info.Bounds = new Rectangle(content.Right - width, content.Top, width, height);
                        content.Width -= width;
                        RightButtons.Add(info);
                    }
                }
            }
            ContentRect = content;
            MaskBoxRect = content;
        }

        public override EditHitInfo CalcHitInfo(Point p)
        {
            foreach (EditorButtonObjectInfoArgs info in LeftButtons)
            {
                if (info.Bounds.Contains(p))
                {
                    return new EditHitInfo(p, EditHitTest.Button, info.Button);
                }
            }
            foreach (EditorButtonObjectInfoArgs info in RightButtons)
            {
                if (info.Bounds.Contains(p))
                {
                    return new EditHitInfo(p, EditHitTest.Button, info.Button);
                }
            }
            return base.CalcHitInfo(p);
        }
    }
}
