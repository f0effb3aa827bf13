using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace Vector.Common.DevExpress
{
    /// <summary>
    /// Layout of the ImageTextEdit: a 16 x 16 icon at one end, the text box beside it.
    /// </summary>
    public class ImageTextEditViewInfo : TextEditViewInfo
    {
        private const int cIconSize = 16;

        public ImageTextEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        public new RepositoryItemImageTextEdit Item => (RepositoryItemImageTextEdit)base.Item;

        public object ImageList => Item.ImageList;

        public int ImageIndex => Item.ImageIndex;

        /// <summary>
        /// The icon's place; its top is the editor's top, the painter centres it vertically.
        /// </summary>
        public Rectangle IconRect { get; private set; }

        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            Rectangle content = ContentRect;
            int width = System.Math.Min(cIconSize, content.Width);
            bool far = Item.ImageAlignment == HorzAlignment.Far;
            IconRect = new Rectangle(far ? content.Right - width : content.X, Bounds.Y, width, System.Math.Min(cIconSize, Bounds.Height));
            MaskBoxRect = new Rectangle(far ? content.X : content.X + width + 2, content.Y, System.Math.Max(0, content.Width - width - 2), content.Height);
        }

        public bool IsIconClick(Point point)
        {
            return new Rectangle(IconRect.X, Bounds.Y, IconRect.Width, Bounds.Height).Contains(point);
        }
    }
}
