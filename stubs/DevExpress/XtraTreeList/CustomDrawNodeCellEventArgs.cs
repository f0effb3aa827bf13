// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs (third-party DevExpress): a node cell about to be painted.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, BaseEditViewInfo editViewInfo)
        {
            Graphics = graphics;
            Bounds = bounds;
            Appearance = appearance;
            Node = node;
            Column = column;
            EditViewInfo = editViewInfo;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public BaseEditViewInfo EditViewInfo { get; }
        public bool Handled { get; set; }

        /// <summary>The text the cell shows.</summary>
        public string CellText { get; set; }

        /// <summary>
        /// This stub builds the cache from Graphics on first use and never disposes it, whereas
        /// DevExpress gives these event arguments the painter's own GraphicsCache.
        /// </summary>
        public DevExpress.Utils.Drawing.GraphicsCache Cache => mCache ?? (mCache = new DevExpress.Utils.Drawing.GraphicsCache(Graphics));

        private DevExpress.Utils.Drawing.GraphicsCache mCache;

        /// <summary>True for the focused cell.</summary>
        public bool Focused => Node != null && Node.TreeList != null && Node.TreeList.FocusedNode == Node && Node.TreeList.FocusedColumn == Column;
    
        /// <summary>The value of the cell.</summary>
        public object CellValue { get; set; }
    }
}
