// Stand-in for the host library namespace Vector.ValidationFramework.Data; the parts import the namespace.
namespace Vector.ValidationFramework.Data
{
    internal static class ValidationFrameworkDataNamespace
    {
    }
}
