// Stand-in for DevExpress.XtraVerticalGrid.VGridOptionsView (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid
{
    public class VGridOptionsView
    {
        public int MinRowAutoHeight { get; set; }
    
        public int MaxRowAutoHeight { get; set; }
    }
}
