// Stand-in for DevExpress.XtraTreeList.Data.TreeListVirtualData (third-party DevExpress): data of a TreeList in virtual
// mode (no records in the stand-in).
namespace DevExpress.XtraTreeList.Data
{
    public class TreeListVirtualData : TreeListData
    {
        public TreeListVirtualData(TreeListDataHelper helper, TreeListVirtualDataHelper virtualDataHelper)
            : base(helper)
        {
        }
    }
}
