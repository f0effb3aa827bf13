// Stand-in for DevExpress.XtraTreeList.TreeListOptionsFind (third-party DevExpress).

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;

        public bool ExpandNodesOnIncrementalSearch { get; set; }
    }
}
