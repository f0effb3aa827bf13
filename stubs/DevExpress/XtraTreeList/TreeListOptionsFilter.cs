// Stand-in for DevExpress.XtraTreeList.TreeListOptionsFilter (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public FilterMode FilterMode { get; set; }
    }
}
