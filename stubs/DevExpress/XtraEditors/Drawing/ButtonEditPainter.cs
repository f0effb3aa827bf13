// Stand-in for DevExpress.XtraEditors.Drawing.ButtonEditPainter (third-party DevExpress): paints the buttons; the text is
// drawn only where the editor shows no text box.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    public class ButtonEditPainter : TextEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            base.DrawContent(info);
            if (info.ViewInfo.OwnerEdit == null)
            {
                DrawText(info);
            }
            DrawButtons(info);
        }

        protected virtual void DrawText(ControlGraphicsInfoArgs info)
        {
            DrawString(info, info.ViewInfo.ContentRect, info.ViewInfo.DisplayText, info.ViewInfo.PaintAppearance);
        }

        protected virtual void DrawButtons(ControlGraphicsInfoArgs info)
        {
            if (!(info.ViewInfo is ButtonEditViewInfo viewInfo))
            {
                return;
            }
            foreach (EditorButtonObjectInfoArgs button in viewInfo.LeftButtons)
            {
                DrawButton(info, button);
            }
            foreach (EditorButtonObjectInfoArgs button in viewInfo.RightButtons)
            {
                DrawButton(info, button);
            }
        }

        private static void DrawButton(ControlGraphicsInfoArgs info, EditorButtonObjectInfoArgs button)
        {
            // Drawn with the Windows button renderer and the default font, ignoring the button's
            // Appearance, where the real painter uses the skin.
            ButtonRenderer.DrawButton(info.Graphics, button.Bounds, button.Button.DisplayText, Control.DefaultFont, false, PushButtonState.Normal);
            if (button.Button.Image != null)
            {
                info.Graphics.DrawImage(button.Button.Image, button.Bounds.X + (button.Bounds.Width - button.Button.Image.Width) / 2,
                    button.Bounds.Y + (button.Bounds.Height - button.Button.Image.Height) / 2);
            }
        }

        protected void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance)
        {
            TextRenderer.DrawText(info.Graphics, text ?? "", appearance.Font, bounds,
                appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
