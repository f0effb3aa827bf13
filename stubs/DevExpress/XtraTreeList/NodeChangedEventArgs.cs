// Stand-in for DevExpress.XtraTreeList.NodeChangedEventArgs (third-party DevExpress): a node was added, removed or changed.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class NodeChangedEventArgs : NodeEventArgs
    {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node)
        {
            ChangeType = changeType;
        }
        public NodeChangeTypeEnum ChangeType { get; }
    }
}
