// Stand-in for DevExpress.XtraTreeList.GetSelectImageEventArgs (third-party DevExpress): the select image of a node.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class GetSelectImageEventArgs : NodeEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, int nodeImageIndex) : base(node)
        {
            NodeImageIndex = nodeImageIndex;
        }
        public int NodeImageIndex { get; set; }
    }
}
