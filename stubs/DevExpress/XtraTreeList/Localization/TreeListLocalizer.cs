// Stand-in for DevExpress.XtraTreeList.Localization.TreeListLocalizer (third-party DevExpress): the tree's English texts.
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Localization
{
    public class TreeListLocalizer
    {
        private static readonly Dictionary<TreeListStringId, string> sTexts = new Dictionary<TreeListStringId, string>
        {
            { TreeListStringId.MenuColumnSortAscending, "Sort Ascending" },
            { TreeListStringId.MenuColumnSortDescending, "Sort Descending" },
            { TreeListStringId.MenuColumnClearSorting, "Clear Sorting" },
            { TreeListStringId.MenuColumnColumnCustomization, "Column Chooser" },
            { TreeListStringId.MenuColumnBestFit, "Best Fit" },
            { TreeListStringId.MenuColumnBestFitAllColumns, "Best Fit (all columns)" }
        };

        public static TreeListLocalizer Active { get; set; } = new TreeListLocalizer();

        public virtual string GetLocalizedString(TreeListStringId id)
        {
            // This stub always gives a fixed English text; DevExpress's default localizer follows
            // the UI culture where its localized resources are installed.
            return sTexts.TryGetValue(id, out string text) ? text : id.ToString();
        }
    }
}
