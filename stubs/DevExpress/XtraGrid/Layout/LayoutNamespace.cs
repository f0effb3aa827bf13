// Stand-in for the namespace DevExpress.XtraGrid.Layout (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraGrid.Layout
{
    internal static class LayoutNamespace
    {
    }
}
