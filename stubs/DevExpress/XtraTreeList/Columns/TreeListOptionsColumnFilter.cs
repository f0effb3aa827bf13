// Stand-in for DevExpress.XtraTreeList.Columns.TreeListOptionsColumnFilter (third-party DevExpress): the filter options of a column.
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }
}
