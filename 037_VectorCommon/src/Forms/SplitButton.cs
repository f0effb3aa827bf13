using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    /// <summary>
    /// A button with a drop-down arrow that opens its ContextMenuStrip below it; in MenuButtonMode a click anywhere on
    /// the button opens the menu, else only a click on the arrow does and other clicks are plain clicks.
    /// </summary>
    public class SplitButton : Button
    {
        private const int cArrowWidth = 14;

        public SplitButton()
        {
            AutoSize = true;
        }

        public bool MenuButtonMode { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ContextMenuStrip != null && (MenuButtonMode || e.X >= Width - cArrowWidth))
            {
                ContextMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ContextMenuStrip != null && (e.KeyCode == Keys.Down || (MenuButtonMode && (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter))))
            {
                ContextMenuStrip.Show(this, new Point(0, Height));
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int x = Width - cArrowWidth + 3;
            int y = Height / 2 - 1;
            Color color = Enabled ? SystemColors.ControlText : SystemColors.GrayText;
            using (var brush = new SolidBrush(color))
            {
                pevent.Graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
            }
        }
    }
}
