// Stand-in for DevComponents.DotNetBar.ButtonX (third-party DotNetBar): a button whose sub-items open from an arrow on
// its right side; a click elsewhere raises Click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        private const int cArrowWidth = 16;
        private Point mLastMouse;

        public ButtonX()
        {
            SubItems = new SubItemsCollection(null);
        }

        public SubItemsCollection SubItems { get; }

        public eDotNetBarStyle Style { get; set; }

        public bool ThemeAware { get; set; }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            mLastMouse = mevent.Location;
            base.OnMouseUp(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (SubItems.Count > 0 && mLastMouse.X >= Width - cArrowWidth)
            {
                ShowSubItems();
                return;
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Opens the sub-items below the button; choosing one raises its Click.
        /// </summary>
        public void ShowSubItems()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (BaseItem item in SubItems)
            {
                BaseItem subItem = item;
                menu.Items.Add(subItem.Text, null, delegate { subItem.RaiseClick(); });
            }
            menu.Show(this, new Point(0, Height));
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (SubItems.Count > 0)
            {
                int x = Width - cArrowWidth / 2 - 3, y = Height / 2 - 1;
                pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 6, y), new Point(x + 3, y + 3) });
            }
        }

        public eButtonColor ColorTable { get; set; }

        /// <summary>Whether the arrow part opens the sub items apart from the button part.</summary>
        public bool SplitButton { get; set; }

        public bool AutoExpandOnClick { get; set; }
    }
}
