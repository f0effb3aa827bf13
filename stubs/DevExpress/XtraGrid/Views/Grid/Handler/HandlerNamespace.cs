// Stand-in for the namespace DevExpress.XtraGrid.Views.Grid.Handler (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    internal static class HandlerNamespace
    {
    }
}
