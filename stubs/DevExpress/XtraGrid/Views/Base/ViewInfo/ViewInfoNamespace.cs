// Stand-in for the DevExpress.XtraGrid.Views.Base.ViewInfo namespace (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    internal static class ViewInfoNamespace
    {
    }
}
