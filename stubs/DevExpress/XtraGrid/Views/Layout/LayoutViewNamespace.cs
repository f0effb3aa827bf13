// Stand-in for the namespace DevExpress.XtraGrid.Views.Layout (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraGrid.Views.Layout
{
    internal static class LayoutViewNamespace
    {
    }
}
