// Stand-in for DevExpress.Utils.Menu.DXPopupMenu (third-party DevExpress): a popup menu; Show opens it as a ContextMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu : DXSubMenuItem
    {
        public ContextMenuStrip CreateContextMenuStrip()
        {
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                if (item.BeginGroup && strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }
                DXMenuItem menuItem = item;
                // A DXSubMenuItem here becomes a plain entry and its own Items are dropped, unlike
                // DevExpress, which opens them as a submenu.
                var stripItem = new ToolStripMenuItem(item.Caption, item.Image, (s, e) => menuItem.OnClick());
                stripItem.Enabled = item.Enabled;
                stripItem.Visible = item.Visible;
                strip.Items.Add(stripItem);
            }
            return strip;
        }

        public void Show(Control control, Point location)
        {
            if (Items.Count > 0)
            {
                CreateContextMenuStrip().Show(control, location);
            }
        }
    }
}
