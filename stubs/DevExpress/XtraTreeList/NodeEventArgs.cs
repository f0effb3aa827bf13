// Stand-in for DevExpress.XtraTreeList.NodeEventArgs (third-party DevExpress): names the node an event is about.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }
        public TreeListNode Node { get; }
    }
}
