// Stand-in for the namespace DevExpress.XtraGrid.Views.BandedGrid (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    internal static class BandedGridNamespace
    {
    }
}
