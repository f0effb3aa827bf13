// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (third-party DevExpress): a Graphics with drawing helpers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public GraphicsCache(PaintEventArgs e)
            : this(e.Graphics)
        {
        }

        public Graphics Graphics { get; }

        public XPaint Paint { get; } = new XPaint();

        public void FillRectangle(Brush brush, Rectangle bounds)
        {
            Graphics.FillRectangle(brush, bounds);
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            Graphics.DrawString(text ?? "", font, brush, bounds, format);
        }

        /// <summary>
        /// Empty in this stub, whereas DevExpress's Dispose releases the pens, brushes and fonts
        /// the cache holds.
        /// </summary>
        public void Dispose()
        {
        }
    
        public void FillRectangle(Color color, Rectangle bounds)
        {
            using (var brush = new SolidBrush(color))
            {
                Graphics.FillRectangle(brush, bounds);
            }
        }
    }
}
