// Stand-in for DevExpress.XtraGrid.OptionsLayoutGrid (third-party DevExpress).
namespace DevExpress.XtraGrid
{
    public class OptionsLayoutGrid
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public DevExpress.Utils.OptionsColumnLayout Columns { get; } = new DevExpress.Utils.OptionsColumnLayout();
    }
}
