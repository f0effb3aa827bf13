// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsFind (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }
}
