// Stand-in for DevExpress.XtraTreeList.ViewInfo.TreeListViewRects (third-party DevExpress): the heights of the view's parts.
namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewRects
    {
        public TreeListViewRects(int rowsTotalHeight)
        {
            RowsTotalHeight = rowsTotalHeight;
        }

        public int RowsTotalHeight { get; }
    }
}
