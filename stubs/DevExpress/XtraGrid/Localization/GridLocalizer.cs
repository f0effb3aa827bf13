// Stand-in for DevExpress.XtraGrid.Localization.GridLocalizer (third-party DevExpress): the grid's English texts.
using System.Collections.Generic;

namespace DevExpress.XtraGrid.Localization
{
    public class GridLocalizer
    {
        private static readonly Dictionary<GridStringId, string> sTexts = new Dictionary<GridStringId, string>
        {
            { GridStringId.MenuColumnSortAscending, "Sort Ascending" },
            { GridStringId.MenuColumnSortDescending, "Sort Descending" },
            { GridStringId.MenuColumnClearSorting, "Clear Sorting" },
            { GridStringId.MenuColumnClearAllSorting, "Clear All Sorting" },
            { GridStringId.MenuColumnGroup, "Group By This Column" },
            { GridStringId.MenuColumnUngroup, "Ungroup" },
            { GridStringId.MenuColumnColumnCustomization, "Column Chooser" },
            { GridStringId.MenuCustomizationFormCaption, "Customization" },
            { GridStringId.MenuColumnBestFit, "Best Fit" },
            { GridStringId.MenuColumnBestFitAllColumns, "Best Fit (all columns)" },
            { GridStringId.MenuColumnFilterEditor, "Filter Editor..." },
            { GridStringId.MenuColumnShowFilterEditor, "Filter Editor..." },
            { GridStringId.MenuColumnClearFilter, "Clear Filter" },
            { GridStringId.MenuColumnClearAllFilters, "Clear All Filters" },
            { GridStringId.MenuColumnAutoFilterRowReal, "Show Auto Filter Row" },
            { GridStringId.MenuGroupPanelPresentationReal, "Show Group By Box" },
            { GridStringId.MenuColumn_GroupInterval, "Group Interval" },
            { GridStringId.MenuFooterCount, "Count" },
            { GridStringId.MenuFooterSum, "Sum" },
            { GridStringId.FilterSelectAll, "(Select All)" },
            { GridStringId.FilterSelectBlanks, "(Blanks)" },
            { GridStringId.FilterSelectNonBlanks, "(Non blanks)" }
        };

        public static GridLocalizer Active { get; set; } = new GridLocalizer();

        public virtual string GetLocalizedString(GridStringId id)
        {
            // Ids missing from the table, such as MenuRowDeleteRow, come back as their enum name,
            // whereas the DevExpress localizer has a built-in English text for every id.
            return sTexts.TryGetValue(id, out string text) ? text : id.ToString();
        }
    }
}
