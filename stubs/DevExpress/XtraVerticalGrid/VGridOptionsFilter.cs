// Stand-in for DevExpress.XtraVerticalGrid.VGridOptionsFilter (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid
{
    public class VGridOptionsFilter
    {
        public bool AllowFilter { get; set; } = true;
    }
}
