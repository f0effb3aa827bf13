// Stand-in for DevExpress.XtraEditors.ListBoxDrawItemEventArgs (third-party DevExpress): an item of a list about to be
// painted; Handled stops the default painting.
using System;
using System.Drawing;

namespace DevExpress.XtraEditors
{
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, Rectangle bounds, object item, int index)
        {
            Graphics = graphics;
            Bounds = bounds;
            Item = item;
            Index = index;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public bool Handled { get; set; }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
