// Stand-in for DevExpress.XtraTreeList.GetStateImageEventArgs (third-party DevExpress): the state image of a node.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int nodeImageIndex) : base(node)
        {
            NodeImageIndex = nodeImageIndex;
        }
        public int NodeImageIndex { get; set; }
    }
}
