// Stand-in for the namespace DevExpress.XtraGrid.UI (third-party DevExpress); the parts import it (namespace DevExpress.XtraGrid.UI).
namespace DevExpress.XtraGrid.UI
{
    internal static class UINamespace
    {
    }
}
