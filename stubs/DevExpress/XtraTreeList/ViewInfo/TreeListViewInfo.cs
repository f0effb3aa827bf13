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
        /// <summary>The tree list the view info belongs to.</summary>
        public TreeList TreeList => mTreeList;

        /// <summary>The graphics the view info measures with.</summary>
        public DevExpress.Utils.Drawing.GraphicsInfo GInfo { get; } = new DevExpress.Utils.Drawing.GraphicsInfo();

        /// <summary>The appearances the cells are painted with.</summary>
        public TreeListAppearanceCollection PaintAppearance => mTreeList.Appearance;

        /// <summary>The drawing state of a cell (the stand-in paints with the tree's own state).</summary>
        protected virtual TreeNodeCellState CalcRowCellState(CellInfo cell)
        {
            return TreeNodeCellState.Dirty;
        }

        /// <summary>Lays out the cells and lines of a row (the stand-in's tree lays out itself).</summary>
        protected virtual void CalcRowCellsInfo(RowInfo ri, System.Collections.ArrayList viewInfoList)
        {
        }

        /// <summary>The row shown at a point of the tree list (null: none).</summary>
        public RowInfo GetRowInfoByPoint(System.Drawing.Point point)
        {
            var node = mTreeList.CalcHitInfo(point).Node;
            return node == null ? null : new RowInfo(node);
        }
    }
}
