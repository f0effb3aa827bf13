// Stand-in for the namespace DevExpress.XtraGrid.Selection (third-party DevExpress); the parts import it (namespace DevExpress.XtraGrid.Selection).
namespace DevExpress.XtraGrid.Selection
{
    internal static class SelectionNamespace
    {
    }
}
