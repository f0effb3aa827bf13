// Stand-in for DevExpress.XtraTreeList.TreeListHitInfo (third-party DevExpress).
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        public Point MousePoint { get; set; }
        public HitInfoType HitInfoType { get; set; }
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
    
        /// <summary>The row under the point (RowInfo null: no row).</summary>
        public DevExpress.XtraTreeList.ViewInfo.TreeListHitTest HitTest => new DevExpress.XtraTreeList.ViewInfo.TreeListHitTest(Node);
    }
}
