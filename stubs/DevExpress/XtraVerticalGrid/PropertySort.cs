// Stand-in for DevExpress.XtraVerticalGrid.PropertySort (third-party DevExpress): how a property grid orders its rows.
namespace DevExpress.XtraVerticalGrid
{
    public enum PropertySort
    {
        NoSort,
        Alphabetical,
        Categorized
    }
}
