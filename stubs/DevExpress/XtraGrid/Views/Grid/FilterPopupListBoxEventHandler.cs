// Stand-in for DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void FilterPopupListBoxEventHandler(object sender, FilterPopupListBoxEventArgs e);
}
