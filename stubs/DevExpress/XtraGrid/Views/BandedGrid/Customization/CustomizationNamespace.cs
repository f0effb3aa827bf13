// Stand-in for the namespace DevExpress.XtraGrid.Views.BandedGrid.Customization (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraGrid.Views.BandedGrid.Customization
{
    internal static class CustomizationNamespace
    {
    }
}
