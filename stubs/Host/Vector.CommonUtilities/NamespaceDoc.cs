// Stand-in for the maker's utility library namespace Vector.CommonUtilities: parts import it.
namespace Vector.CommonUtilities
{
    /// <summary>
    /// Makes the namespace exist for the parts' using directives.
    /// </summary>
    public static class NamespaceDoc
    {
    }
}
