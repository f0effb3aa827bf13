// Stand-in for DevExpress.XtraTreeList.CreateCustomNodeEventArgs (third-party DevExpress): lets a handler create the node object for a new node.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CreateCustomNodeEventArgs : EventArgs
    {
        public CreateCustomNodeEventArgs(int nodeID, TreeListNodes owner, object tag)
        {
            NodeID = nodeID;
            Owner = owner;
            Tag = tag;
        }
        public int NodeID { get; }
        public TreeListNodes Owner { get; }
        public object Tag { get; }
        public TreeListNode Node { get; set; }
    }
}
