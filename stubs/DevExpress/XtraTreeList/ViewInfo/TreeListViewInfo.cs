// Stand-in for DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo (third-party DevExpress).
namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo
    {
        private readonly TreeList mTreeList;

        public TreeListViewInfo(TreeList treeList)
        {
            mTreeList = treeList;
        }

        public RowInfoCollection RowsInfo { get; } = new RowInfoCollection();

        public int VisibleRowCount => mTreeList.VisibleCount;
        /// <summary>
        /// Takes the rows shown now into RowsInfo.Rows.
        /// </summary>
        public void CalcRowsInfo()
        {
            RowsInfo.TreeList = mTreeList;
        }
        /// <summary>The height of a row (the tree's item height).</summary>
        public int RowHeight => mTreeList.ItemHeight;
        /// <summary>The stand-in shows no column header and no footer.</summary>
        public int ColumnPanelHeight => 0;
        public int FooterPanelHeight => 0;
        public TreeListViewRects ViewRects => new TreeListViewRects(mTreeList.GetVisibleNodeCount() * RowHeight);
    }
}
