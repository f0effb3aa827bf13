// Stand-in for DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs (third-party DevExpress): the appearance of a node's cell.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node)
        {
            Column = column;
            Appearance = appearance;
        }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
}
