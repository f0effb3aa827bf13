// Stand-in for DevExpress.XtraTreeList.CustomDrawColumnHeaderEventArgs (third-party DevExpress): a column header about to be painted.
using System;
using System.Drawing;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class CustomDrawColumnHeaderEventArgs : EventArgs
    {
        public CustomDrawColumnHeaderEventArgs(Graphics graphics, Rectangle bounds, TreeListColumn column, object objectArgs)
        {
            Graphics = graphics;
            Bounds = bounds;
            Column = column;
            ObjectArgs = objectArgs;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public TreeListColumn Column { get; }
        public object ObjectArgs { get; }
        public bool Handled { get; set; }
    }
}
