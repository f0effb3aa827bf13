// Stand-in for DevExpress.XtraTreeList.BeforeCollapseEventArgs (third-party DevExpress): a node is about to collapse.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node)
        {
        }
        public bool CanCollapse { get; set; } = true;
    }
}
