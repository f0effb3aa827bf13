// Stand-in for DevExpress.XtraGrid.Columns.OptionsColumnFilter (third-party DevExpress).
namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;

        public DevExpress.Utils.DefaultBoolean AllowFilterModeChanging { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }
}
