// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.OptionsBand (third-party DevExpress): a band's options (kept).
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool AllowSize { get; set; } = true;
        public bool AllowPress { get; set; } = true;
        public bool AllowHotTrack { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }
}
