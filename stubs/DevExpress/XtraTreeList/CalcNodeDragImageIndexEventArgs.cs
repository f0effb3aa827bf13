// Stand-in for DevExpress.XtraTreeList.CalcNodeDragImageIndexEventArgs (third-party DevExpress): the image shown while a node is dragged.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
    {
        public CalcNodeDragImageIndexEventArgs(TreeListNode node, int imageIndex) : base(node)
        {
            ImageIndex = imageIndex;
        }
        public int ImageIndex { get; set; }
    }
}
