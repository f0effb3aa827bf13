// Stand-in for the option groups of DevExpress.XtraTreeList.TreeList (third-party DevExpress).
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }
}
