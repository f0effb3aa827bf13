// Stand-in for DevExpress.XtraTreeList.ValidateNodeEventArgs (third-party DevExpress): lets a handler accept or reject a node's values.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class ValidateNodeEventArgs : NodeEventArgs
    {
        public ValidateNodeEventArgs(TreeListNode node) : base(node)
        {
        }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
}
