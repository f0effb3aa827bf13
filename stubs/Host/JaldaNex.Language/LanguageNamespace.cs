// Stand-in for a host library namespace (namespace JaldaNex.Language); the parts import the namespace.
namespace JaldaNex.Language
{
    internal static class LanguageNamespace
    {
    }
}
