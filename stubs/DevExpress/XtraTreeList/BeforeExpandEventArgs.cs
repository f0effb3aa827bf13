// Stand-in for DevExpress.XtraTreeList.BeforeExpandEventArgs (third-party DevExpress): a node is about to expand.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node)
        {
        }
        public bool CanExpand { get; set; } = true;
    }
}
