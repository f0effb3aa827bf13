// Stand-in for the rows of DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo (third-party DevExpress).
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfoCollection
    {
        public RowInfo this[TreeListNode node] => node == null ? null : new RowInfo(node);
    }
}
