// Stand-in for the rows of DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo (third-party DevExpress).
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfoCollection
    {
        /// <summary>
        /// Any non-null node gets a new RowInfo in this stub, even one off screen; DevExpress gives
        /// null for a node that is not shown.
        /// </summary>
        public RowInfo this[TreeListNode node] => node == null ? null : new RowInfo(node);
        internal TreeList TreeList { get; set; }

        /// <summary>
        /// The rows on screen (after CalcRowsInfo).
        /// </summary>
        public System.Collections.Generic.List<RowInfo> Rows
        {
            get
            {
                var rows = new System.Collections.Generic.List<RowInfo>();
                if (TreeList == null)
                {
                    return rows;
                }
                for (System.Windows.Forms.TreeNode node = TreeList.TopNode; node != null && rows.Count <= TreeList.VisibleCount; node = node.NextVisibleNode)
                {
                    if (node.Tag is TreeListNode listNode)
                    {
                        rows.Add(new RowInfo(listNode));
                    }
                }
                return rows;
            }
        }
    }
}
