// Stand-in for DevExpress.XtraVerticalGrid.Rows.VGridRowOptions (third-party DevExpress): what the user may do with a row
// (kept).
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class VGridRowOptions
    {
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool DblClickExpanding { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }
}
