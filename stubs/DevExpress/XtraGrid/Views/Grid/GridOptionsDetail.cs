// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsDetail (third-party DevExpress): master-detail options (kept).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsDetail
    {
        /// <summary>
        /// Setting these notifies nothing here, unlike DevExpress, whose option setters report each
        /// change to the view.
        /// </summary>
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;

        public bool EnableDetailToolTip { get; set; }
    }
}
