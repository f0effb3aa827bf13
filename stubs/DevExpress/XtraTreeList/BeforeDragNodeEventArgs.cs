// Stand-in for DevExpress.XtraTreeList.BeforeDragNodeEventArgs (third-party DevExpress): a node is about to be dragged;
// CanDrag false stops it.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node)
            : base(node)
        {
        }
        public bool CanDrag { get; set; } = true;
    }
}
