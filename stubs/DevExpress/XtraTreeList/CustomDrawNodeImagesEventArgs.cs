// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs (third-party DevExpress): the images of a node
// about to be shown; the handler sets the index into SelectImageList.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CustomDrawNodeImagesEventArgs : EventArgs
    {
        public CustomDrawNodeImagesEventArgs(TreeListNode node)
        {
            Node = node;
            SelectImageIndex = -1;
            StateImageIndex = -1;
        }

        public TreeListNode Node { get; }
        public int SelectImageIndex { get; set; }
        public int StateImageIndex { get; set; }
        public bool Handled { get; set; }
    }
}
