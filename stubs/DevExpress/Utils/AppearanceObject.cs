// Stand-in for DevExpress.Utils.AppearanceObject (third-party DevExpress): colours, font and text options of an element.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private Font mFont;

        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public Font Font
        {
            get { return mFont ?? System.Windows.Forms.Control.DefaultFont; }
            set { mFont = value; }
        }

        public int FontHeight => Font.Height;

        /// <summary>
        /// Copies only the four colours and the font in this stub, while DevExpress's Assign also
        /// copies options, text options, image and the other settings.
        /// </summary>
        public void Assign(AppearanceObject source)
        {
            if (source == null)
            {
                return;
            }
            BackColor = source.BackColor;
            BackColor2 = source.BackColor2;
            ForeColor = source.ForeColor;
            BorderColor = source.BorderColor;
            mFont = source.mFont;
        }

        /// <summary>
        /// Makes a new brush on each call and ignores the cache, so the caller must dispose it,
        /// whereas DevExpress takes brushes from the cache.
        /// </summary>
        public Brush GetBackBrush(GraphicsCache cache)
        {
            return new SolidBrush(BackColor.IsEmpty ? SystemColors.Window : BackColor);
        }

        public Brush GetForeBrush(GraphicsCache cache)
        {
            return new SolidBrush(ForeColor.IsEmpty ? SystemColors.WindowText : ForeColor);
        }

        public Pen GetBackPen(GraphicsCache cache)
        {
            return new Pen(BackColor.IsEmpty ? SystemColors.ControlDark : BackColor);
        }

        public StringFormat GetStringFormat(TextOptions options)
        {
            return (options ?? TextOptions).GetStringFormat();
        }

        public SizeF CalcTextSize(GraphicsCache cache, StringFormat format, string text, int width)
        {
            return cache.Graphics.MeasureString(text ?? "", Font, width, format);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            System.Windows.Forms.TextRenderer.DrawText(cache.Graphics, text, Font, bounds, ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor,
                System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.EndEllipsis);
        }
        public int FontSizeDelta { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }

        /// <summary>Fills the bounds with the back color.</summary>
        public void DrawBackground(GraphicsCache cache, Rectangle bounds)
        {
            if (cache?.Graphics != null && !BackColor.IsEmpty)
            {
                using (var brush = new SolidBrush(BackColor))
                {
                    cache.Graphics.FillRectangle(brush, bounds);
                }
            }
        }
    }
}
