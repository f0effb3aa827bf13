// Stand-in for a host library namespace (namespace Vector.ValidationFramework.Validators); the parts import the namespace.
namespace Vector.ValidationFramework.Validators
{
    internal static class ValidatorsNamespace
    {
    }
}
