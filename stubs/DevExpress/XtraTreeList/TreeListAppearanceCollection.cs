// Stand-in for DevExpress.XtraTreeList.TreeListAppearanceCollection (third-party DevExpress).
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Holds only these twelve appearances; the DevExpress collection also has others, such as
    /// HeaderPanel and FooterPanel.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
    }
}
