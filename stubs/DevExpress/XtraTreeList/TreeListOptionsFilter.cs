// Stand-in for DevExpress.XtraTreeList.TreeListOptionsFilter (third-party DevExpress): the filter options of a tree list.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }
}
