// Stand-in for DevExpress.Utils.OptionsColumnLayout (third-party DevExpress): how a saved layout treats columns (kept).
namespace DevExpress.Utils
{
    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;

        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
    }
}
