// Stand-in for the host's serializer library (namespace JaldaNex.Serializer); the parts import the namespace.
namespace JaldaNex.Serializer
{
    internal static class SerializerNamespace
    {
    }
}
