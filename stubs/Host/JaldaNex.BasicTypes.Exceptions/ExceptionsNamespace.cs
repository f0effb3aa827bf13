// Stand-in for the host library namespace JaldaNex.BasicTypes.Exceptions; the parts import the namespace.
namespace JaldaNex.BasicTypes.Exceptions
{
    internal static class ExceptionsNamespace
    {
    }
}
