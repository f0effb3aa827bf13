// Stand-in for the view info of a DevExpress hint (third-party DevExpress): lays out image, title and text.
using System;
using System.Drawing;
using DevExpress.Utils.Text;

namespace DevExpress.Utils.ViewInfo
{
    public class ToolTipViewInfoBase
    {
        private const int cPadding = 4;

        public Rectangle Bounds { get; set; }
        public Rectangle ContentBounds { get; protected set; }
        public Rectangle ImageBounds { get; protected set; }
        public Rectangle TitleBounds { get; protected set; }
        public Rectangle TextBounds { get; protected set; }
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
        public AppearanceObject PaintAppearanceTitle { get; } = new AppearanceObject();
        public bool AllowHtmlText { get; set; }
        public StringInfo HtmlTextInfo { get; protected set; } = new StringInfo();
        public StringInfo HtmlTitleInfo { get; protected set; } = new StringInfo();
        protected Rectangle CursorBounds { get; set; }

        /// <summary>Lays the hint out for the given texts at the cursor position.</summary>
        public virtual void Calculate(ToolTipControllerShowEventArgs args, AppearanceObject appearance, AppearanceObject appearanceTitle, Point cursor)
        {
            PaintAppearance.Assign(appearance);
            PaintAppearanceTitle.Assign(appearanceTitle);
            CursorBounds = new Rectangle(cursor, new Size(16, 16));
            Size image = new ToolTipControllerImage(args).Size;
            Size title;
            Size text;
            if (AllowHtmlText)
            {
                HtmlTitleInfo = CalcHtmlText(args.Title, PaintAppearanceTitle);
                HtmlTextInfo = CalcHtmlText(args.ToolTip, PaintAppearance);
                title = HtmlTitleInfo.Bounds.Size;
                text = HtmlTextInfo.Bounds.Size;
            }
            else
            {
                title = CalcTextSize(args.Title, PaintAppearanceTitle);
                text = CalcTextSize(args.ToolTip, PaintAppearance);
            }
            // A fixed 4-pixel padding and GDI+ measurement stand in for the real hint's
            // skin-driven margins, so sizes can differ from the real control.
            int left = cPadding + (image.Width > 0 ? image.Width + cPadding : 0);
            ImageBounds = new Rectangle(cPadding, cPadding, image.Width, image.Height);
            TitleBounds = new Rectangle(left, cPadding, title.Width, title.Height);
            TextBounds = new Rectangle(left, TitleBounds.Bottom + (title.Height > 0 ? cPadding : 0), text.Width, text.Height);
            if (AllowHtmlText)
            {
                HtmlTitleInfo.Offset(TitleBounds.X - HtmlTitleInfo.Bounds.X, TitleBounds.Y - HtmlTitleInfo.Bounds.Y);
                HtmlTextInfo.Offset(TextBounds.X - HtmlTextInfo.Bounds.X, TextBounds.Y - HtmlTextInfo.Bounds.Y);
            }
            int width = Math.Max(TitleBounds.Right, TextBounds.Right) + cPadding;
            int height = Math.Max(ImageBounds.Bottom, TextBounds.Bottom) + cPadding;
            ContentBounds = new Rectangle(0, 0, width, height);
            Bounds = new Rectangle(cursor, ContentBounds.Size);
        }

        protected virtual Size CalcTextSize(string text, AppearanceObject appearance)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                return Size.Ceiling(g.MeasureString(text ?? "", appearance.Font));
            }
        }

        protected virtual StringInfo CalcHtmlText(string text, AppearanceObject appearance)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                return StringPainter.Default.Calculate(g, appearance, TextOptions.DefaultOptionsMultiLine, text, Rectangle.Empty);
            }
        }
    }
}
