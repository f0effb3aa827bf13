// Stand-in for DevExpress.XtraVerticalGrid.VGridOptionsMenu (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid
{
    public class VGridOptionsMenu
    {
        public bool EnableContextMenu { get; set; } = true;
    }
}
