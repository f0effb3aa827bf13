// Stand-in for the hit test a TreeList's input handler gets (third-party DevExpress): the point and the cell under it.
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList.Handler
{
    public class TreeListHitTest
    {
        public TreeListHitTest(Point mousePoint, TreeListNode node, CellInfo cellInfo)
        {
            MousePoint = mousePoint;
            Node = node;
            CellInfo = cellInfo;
        }

        public Point MousePoint { get; }
        public TreeListNode Node { get; }
        public CellInfo CellInfo { get; }
    }
}
