// Stand-in for DevExpress.XtraTreeList.Localization.TreeListStringId (third-party DevExpress).
namespace DevExpress.XtraTreeList.Localization
{
    /// <summary>
    /// This stub has six ids; DevExpress's TreeListStringId has many more.
    /// </summary>
    public enum TreeListStringId
    {
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuColumnClearSorting,
        MenuColumnColumnCustomization,
        MenuColumnBestFit,
        MenuColumnBestFitAllColumns
    }
}
