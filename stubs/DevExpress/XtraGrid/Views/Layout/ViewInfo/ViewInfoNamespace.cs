// Stand-in for the namespace DevExpress.XtraGrid.Views.Layout.ViewInfo (third-party DevExpress); the parts import it (namespace DevExpress.XtraGrid.Views.Layout.ViewInfo).
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    internal static class ViewInfoNamespace
    {
    }
}
