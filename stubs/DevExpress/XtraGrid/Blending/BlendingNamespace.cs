// Stand-in for the namespace DevExpress.XtraGrid.Blending (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraGrid.Blending
{
    internal static class BlendingNamespace
    {
    }
}
