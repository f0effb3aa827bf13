// Stand-in for DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventArgs (third-party DevExpress).
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CustomDrawRowHeaderCellEventArgs : EventArgs
    {
        public CustomDrawRowHeaderCellEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance, BaseRow row)
        {
            Graphics = graphics;
            Bounds = bounds;
            Appearance = appearance;
            Row = row;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public BaseRow Row { get; }
        public bool Handled { get; set; }
        public string Caption { get; set; }
    }
}
