// Stand-in for the namespace DevExpress.XtraEditors.Container (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraEditors.Container
{
    internal static class ContainerNamespace
    {
    }
}
