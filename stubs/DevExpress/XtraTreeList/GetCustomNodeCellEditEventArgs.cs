// Stand-in for DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs (third-party DevExpress).
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem repositoryItem)
        {
            Node = node;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public TreeListNode Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public RepositoryItem RepositoryItem { get; set; }
    }
}
