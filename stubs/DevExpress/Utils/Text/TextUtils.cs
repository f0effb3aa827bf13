// Stand-in for DevExpress.Utils.Text.TextUtils (third-party DevExpress): text measuring.
using System.Drawing;

namespace DevExpress.Utils.Text
{
    public static class TextUtils
    {
        public static Size GetStringSize(Graphics g, string text, Font font)
        {
            return Size.Ceiling(g.MeasureString(text ?? "", font));
        }
    }
}
