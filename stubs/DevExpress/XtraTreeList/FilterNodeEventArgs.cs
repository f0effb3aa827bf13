// Stand-in for DevExpress.XtraTreeList.FilterNodeEventArgs (third-party DevExpress): lets a handler decide whether a node is shown; Handled keeps the handler's decision.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node)
        {
        }
        public bool Handled { get; set; }
    }
}
