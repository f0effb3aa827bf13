// Stand-in for DevExpress.XtraTreeList.ViewInfo.ResourceInfo (third-party DevExpress): sizes a tree list's view info
// keeps, here the indentation width of one node level.
namespace DevExpress.XtraTreeList.ViewInfo
{
    public class ResourceInfo
    {
        public ResourceInfo(TreeListViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
        }

        public TreeListViewInfo ViewInfo { get; }

        /// <summary>The indentation of one node level.</summary>
        public int LevelWidth { get; private set; } = 18;

        protected void SetLevelWidth(int levelWidth)
        {
            LevelWidth = levelWidth;
        }
    }
}
