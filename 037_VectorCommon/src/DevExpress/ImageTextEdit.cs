/*
 * Provides a text editor that draws an icon inside its box and reports clicks on that icon. On
 * mouse down, the editor asks its view info whether the point falls in the icon. If it does, it
 * raises the click through its repository item with icon-relative coordinates. Subscribing to the
 * editor's IconClick event subscribes to the item's event. When painting, the painter draws the
 * normal content and then raises an icon-selection event through the item. It then draws the icon
 * from the editor's properties, falls back to the view info's image list, and otherwise fills the
 * icon area with the background.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Vector.Common.DevExpress
{
    /// <summary>
    /// ImageList is fixed when the args are built, while ImageIndex keeps a public setter.
    /// </summary>
    public class OnIconSelectionEventArgs : System.EventArgs
    {
        public int ImageIndex { get; set; }

        public object ImageList { get; private set; }

        public OnIconSelectionEventArgs(object iconCollection, int iconIndex)
        {
            ImageList = iconCollection;
            ImageIndex = iconIndex;
        }
    }

    public class ImageTextEdit : TextEdit
    {
        static ImageTextEdit()
        {
            RepositoryItemImageTextEdit.RegisterCustomIconTextEdit();
        }
        public override string EditorTypeName { get { return "ImageTextEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemImageTextEdit Properties { get { return base.Properties as RepositoryItemImageTextEdit; } }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            ImageTextEditViewInfo vi = ViewInfo as ImageTextEditViewInfo;
            if (vi != null && vi.IsIconClick(e.Location))
            {
                // The point is translated to the icon's own origin. For example, a click at (30,
                // 10) with IconRect at left 25, top 4 is passed on as (5, 6).
                int x = e.X - vi.IconRect.Left;
                int y = e.Y - vi.IconRect.Top;
                MouseEventArgs cl = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);
                Properties.RaiseIconClick(cl);
            }

            // The base handler still runs after an icon click, so normal mouse-down handling of
            // the text box is kept.
            base.OnMouseDown(e);
        }

        public event IconClickEventHandler IconClick
        {
            add { Properties.IconClick += value; }
            remove { Properties.IconClick -= value; }
        }
    }

    public class ImageTextEditPainter : TextEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            base.DrawContent(info);
            var viewInfo = (ImageTextEditViewInfo)info.ViewInfo;
            // When the text area has an empty rectangle, the whole bounds are filled with the
            // background. This covers what the base drew before the icon is painted on top.
            if (viewInfo.MaskBoxRect.IsEmpty)
            {
                info.Cache.FillRectangle(viewInfo.PaintAppearance.GetBackBrush(info.Cache), info.Bounds);
            }
            DrawIcon(info);
        }

        protected virtual void DrawIcon(ControlGraphicsInfoArgs info)
        {
            var viewInfo = (ImageTextEditViewInfo)info.ViewInfo;
            OnIconSelectionEventArgs eventArgs = new OnIconSelectionEventArgs(viewInfo.ImageList, viewInfo.ImageIndex);
            viewInfo.Item.RaiseOnIconSelection(eventArgs);
            // Center icon
            int vMargin = info.Bounds.Height / 2 - viewInfo.IconRect.Height / 2;
            Rectangle iconBounds = viewInfo.IconRect;

            // The icon is moved down to be centred vertically. With bounds 24 high and an icon 16
            // high, vMargin is 12 - 8 = 4. Integer division rounds odd sizes down.
            iconBounds.Y += vMargin;
            // The editor's own ImageList and ImageIndex take priority. An index of -1 means no
            // image, and the view info's pair is tried next.
            if (viewInfo.OwnerEdit is ImageTextEdit edit && edit.Properties.ImageList != null && edit.Properties.ImageIndex != -1)
            {
                info.Cache.Paint.DrawImage(info.Cache, edit.Properties.ImageList, edit.Properties.ImageIndex, iconBounds, true);
            }
            else if (viewInfo.ImageList != null && viewInfo.ImageIndex != -1)
            {
                info.Cache.Paint.DrawImage(info.Cache, viewInfo.ImageList, viewInfo.ImageIndex, iconBounds, true);
            }
            else
            {
                // With no usable image, the icon rectangle is cleared with the background brush
                // instead.
                info.Graphics.FillRectangle(info.ViewInfo.Appearance.GetBackBrush(info.Cache), viewInfo.IconRect);
            }

        }
    }
}
