// Stand-in for DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
}
