// Stand-in for DevExpress.XtraTreeList.Data.UnboundData (third-party DevExpress): data of a TreeList whose nodes are
// added by hand.
namespace DevExpress.XtraTreeList.Data
{
    public class UnboundData : TreeListData
    {
        public UnboundData(TreeListDataHelper helper)
            : base(helper)
        {
        }
    }
}
