// Stand-in for DevExpress.XtraGrid.Localization.GridStringId (third-party DevExpress): ids of the grid's texts.
namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuColumnClearSorting,
        MenuColumnClearAllSorting,
        MenuColumnGroup,
        MenuColumnUngroup,
        MenuColumnColumnCustomization,
        MenuCustomizationFormCaption,
        MenuColumnBestFit,
        MenuColumnBestFitAllColumns,
        MenuColumnFilterEditor,
        MenuColumnShowFilterEditor,
        MenuColumnClearFilter,
        MenuColumnClearAllFilters,
        MenuColumnAutoFilterRowReal,
        MenuGroupPanelPresentationReal,
        MenuColumn_GroupInterval,
        MenuFooterCount,
        MenuFooterSum,
        FilterSelectAll,
        FilterSelectBlanks,
        FilterSelectNonBlanks,
        MenuColumnUnGroup,
        MenuColumnFilter,
        MenuRowDeleteRow,
        MenuRowDeleteRows,
        MenuColumnRemoveColumn,
        MenuColumnFieldList,
    }
}
