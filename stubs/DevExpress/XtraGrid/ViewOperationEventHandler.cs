// Stand-in for DevExpress.XtraGrid.ViewOperationEventHandler (third-party DevExpress) (namespace DevExpress.XtraGrid).
namespace DevExpress.XtraGrid
{
    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);
}
