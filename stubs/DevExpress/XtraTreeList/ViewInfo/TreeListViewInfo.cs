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
    }
}
