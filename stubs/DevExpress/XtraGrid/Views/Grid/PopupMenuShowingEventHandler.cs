// Stand-in for DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
