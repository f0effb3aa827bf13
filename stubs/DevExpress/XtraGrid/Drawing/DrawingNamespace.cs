// Stand-in for the namespace DevExpress.XtraGrid.Drawing (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraGrid.Drawing
{
    internal static class DrawingNamespace
    {
    }
}
