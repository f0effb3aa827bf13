// Stand-in for DevExpress.XtraGrid.ViewFocusEventHandler (third-party DevExpress) (namespace DevExpress.XtraGrid).
namespace DevExpress.XtraGrid
{
    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);
}
