// Stand-in for DevExpress.Utils.Text.StringPainter (third-party DevExpress): lays out and draws text (plain, no HTML tags).
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Text
{
    public class StringPainter
    {
        public static StringPainter Default { get; } = new StringPainter();

        public StringInfo Calculate(Graphics g, AppearanceObject appearance, TextOptions options, string text, Rectangle bounds)
        {
            int width = bounds.Width > 0 ? bounds.Width : 10000;
            Size size = Size.Ceiling(g.MeasureString(text ?? "", appearance.Font, width, appearance.GetStringFormat(options)));
            var result = new StringInfo { Text = text ?? "", Font = appearance.Font, ForeColor = appearance.ForeColor };
            result.Bounds = new Rectangle(bounds.Location, size);
            result.BlocksBounds.Add(result.Bounds);
            return result;
        }

        public void DrawString(GraphicsCache cache, StringInfo info)
        {
            if (info == null || info.Font == null)
            {
                return;
            }
            using (var brush = new SolidBrush(info.ForeColor.IsEmpty ? SystemColors.InfoText : info.ForeColor))
            {
                cache.Graphics.DrawString(info.Text, info.Font, brush, info.Bounds);
            }
        }
    }
}
