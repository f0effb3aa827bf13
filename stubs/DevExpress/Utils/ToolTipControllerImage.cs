// Stand-in for DevExpress.Utils.ToolTipControllerImage (third-party DevExpress): the image of a hint.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipControllerImage
    {
        private readonly Image mImage;

        public ToolTipControllerImage(ToolTipControllerShowEventArgs showInfo)
        {
            mImage = showInfo?.ToolTipImage;
        }

        public bool HasImage => mImage != null;

        public Size Size => mImage?.Size ?? Size.Empty;

        public void Draw(GraphicsCache cache, int x, int y)
        {
            if (mImage != null)
            {
                cache.Graphics.DrawImage(mImage, x, y, mImage.Width, mImage.Height);
            }
        }
    }
}
