// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsFilter (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
    }
}
