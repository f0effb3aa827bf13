// Stand-in for DevExpress.XtraVerticalGrid.VGridAppearanceCollection (third-party DevExpress).
using DevExpress.Utils;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>
    /// Only ModifiedRecordValue's font is used in painting here; DevExpress styles each named grid
    /// part with its appearance.
    /// </summary>
    public class VGridAppearanceCollection
    {
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject BandBorder { get; } = new AppearanceObject();
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject ModifiedRecordValue { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
    
        public DevExpress.Utils.AppearanceObject ReadOnlyRow { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject ReadOnlyRecordValue { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
