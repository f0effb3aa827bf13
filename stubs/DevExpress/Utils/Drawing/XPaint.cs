// Stand-in for DevExpress.Utils.Drawing.XPaint (third-party DevExpress): image drawing helpers of a cache.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class XPaint
    {
        /// <summary>
        /// The enabled flag is ignored here, whereas DevExpress draws disabled images greyed.
        /// </summary>
        public void DrawImage(GraphicsCache cache, object images, int index, Rectangle bounds, bool enabled)
        {
            Image image = ImageCollection.GetImageListImage(images, index);
            if (image != null)
            {
                cache.Graphics.DrawImage(image, bounds);
            }
        }

        public void DrawFocusRectangle(System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, System.Drawing.Color foreColor, System.Drawing.Color backColor)
        {
            System.Windows.Forms.ControlPaint.DrawFocusRectangle(graphics, rectangle, foreColor, backColor);
        }
    }
}
