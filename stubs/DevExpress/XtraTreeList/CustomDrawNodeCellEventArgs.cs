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
    }
}
