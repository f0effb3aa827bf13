// Stand-in for ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel (third-party ActiproSoftware library): the strip of auto-hidden tool windows along an edge; the stand-in never auto-hides, so it stays empty.
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    public class AutoHideTabStripPanel : Control
    {
        public AutoHideTabStripPanel()
        {
            Size = new System.Drawing.Size(0, 0);
        }

        public DockManager DockManager { get; set; }
    }
}
