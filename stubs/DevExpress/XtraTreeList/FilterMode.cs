// Stand-in for DevExpress.XtraTreeList.FilterMode (third-party DevExpress): how a filter shows the nodes around matches.
namespace DevExpress.XtraTreeList
{
    public enum FilterMode
    {
        Default,
        Standard,
        Extended,
        Smart,
        Matches,
        ParentBranch,
        EntireBranch
    }
}
