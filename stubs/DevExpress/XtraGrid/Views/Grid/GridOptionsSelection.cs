// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsSelection (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public GridMultiSelectMode MultiSelectMode { get; set; }

        public bool EnableAppearanceHideSelection { get; set; } = true;

        public bool UseIndicatorForSelection { get; set; } = true;
    }
}
