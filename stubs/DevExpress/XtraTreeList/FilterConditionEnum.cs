// Stand-in for DevExpress.XtraTreeList.FilterConditionEnum (third-party DevExpress): the comparisons of a filter condition.
namespace DevExpress.XtraTreeList
{
    public enum FilterConditionEnum
    {
        None,
        Equals,
        NotEquals,
        Contains,
        NotContains,
        StartsWith
    }
}
