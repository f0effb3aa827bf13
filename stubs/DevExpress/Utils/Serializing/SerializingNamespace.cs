// Stand-in for the DevExpress.Utils.Serializing namespace (third-party DevExpress); the parts import the namespace.
namespace DevExpress.Utils.Serializing
{
    internal static class SerializingNamespace
    {
    }
}
