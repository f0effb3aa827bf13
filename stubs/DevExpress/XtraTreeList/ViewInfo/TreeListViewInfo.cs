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

        private ResourceInfo mRC;

        /// <summary>The sizes the view info keeps.</summary>
        public ResourceInfo RC
        {
            get { return mRC ?? (mRC = CreateResourceCache()); }
        }

        protected virtual ResourceInfo CreateResourceCache()
        {
            return new ResourceInfo(this);
        }

        /// <summary>(Re)creates the sizes; the tree list calls it once it has its view info.</summary>
        public virtual void CreateResources()
        {
            mRC = CreateResourceCache();
        }
    }
}
