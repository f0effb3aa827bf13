// Stand-in for the DevExpress.XtraGrid.Registrator namespace (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraGrid.Registrator
{
    internal static class RegistratorNamespace
    {
    }
}
