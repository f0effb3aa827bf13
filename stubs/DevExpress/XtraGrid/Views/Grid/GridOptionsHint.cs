// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsHint (third-party DevExpress): hint options (kept).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsHint
    {
        public bool ShowFooterHints { get; set; } = true;
    }
}
