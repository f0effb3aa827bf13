// Stand-in for ActiproSoftware.UIStudio.Dock.AutoHideContainer (third-party ActiproSoftware library): the slide-out area of auto-hidden tool windows; empty in the stand-in.
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    public class AutoHideContainer : Control
    {
        public AutoHideContainer()
        {
            Size = new System.Drawing.Size(0, 0);
        }

        public DockManager DockManager { get; set; }

        public AutoHideTabStripPanel AutoHideTabStripPanel { get; set; }
    }
}
