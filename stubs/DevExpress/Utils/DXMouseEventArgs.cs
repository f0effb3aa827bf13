// Stand-in for DevExpress.Utils.DXMouseEventArgs (third-party DevExpress): mouse arguments with a Handled flag.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }

        /// <summary>
        /// The arguments of a mouse event of the control.
        /// </summary>
        public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
        {
            MouseEventArgs mouse = e as MouseEventArgs;
            if (mouse != null)
            {
                return GetMouseArgs(mouse);
            }
            DragEventArgs drag = e as DragEventArgs;
            System.Drawing.Point p = control.PointToClient(drag != null ? new System.Drawing.Point(drag.X, drag.Y) : Control.MousePosition);
            return new DXMouseEventArgs(Control.MouseButtons, 0, p.X, p.Y, 0);
        }
    }
}
