// Stand-in for DevExpress.XtraGrid.Views.Grid.GridViewAppearances (third-party DevExpress): the looks of a grid's parts.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// The DevExpress class also has appearances this stub lacks, such as GroupRow, GroupPanel,
    /// FooterPanel and Preview.
    /// </summary>
    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();

        /// <summary>Every appearance of the grid's parts.</summary>
        public System.Collections.Generic.IEnumerator<AppearanceObject> GetEnumerator()
        {
            yield return Row;
            yield return EvenRow;
            yield return OddRow;
            yield return SelectedRow;
            yield return FocusedRow;
            yield return FocusedCell;
            yield return HideSelectionRow;
            yield return HorzLine;
            yield return VertLine;
            yield return HeaderPanel;
            yield return Empty;
        }

        public AppearanceObject FixedLine { get; } = new AppearanceObject();
    }
}
