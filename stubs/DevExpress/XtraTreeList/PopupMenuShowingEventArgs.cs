// Stand-in for DevExpress.XtraTreeList.PopupMenuShowingEventArgs (third-party DevExpress).
using System;
using System.Drawing;
using DevExpress.XtraTreeList.Menu;

namespace DevExpress.XtraTreeList
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(TreeListMenu menu, Point point)
        {
            Menu = menu;
            Point = point;
        }

        public TreeListMenu Menu { get; set; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
    }
}
