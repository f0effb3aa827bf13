// Stand-in for DevExpress.XtraTreeList.ViewInfo.TreeListHitTest (third-party DevExpress): the row a point of a TreeList
// hits.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListHitTest
    {
        public TreeListHitTest(TreeListNode node)
        {
            RowInfo = node != null ? new RowInfo(node) : null;
        }

        public RowInfo RowInfo { get; }

        /// <summary>The cell under the point with its editor's view info (null: not known here).</summary>
        public CellInfo CellInfo { get; set; }
    }
}
