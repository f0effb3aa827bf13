// Stand-in for the host library namespace JaldaNex.DatabaseUtils.Interfaces.Qualifier; the parts import the namespace.
namespace JaldaNex.DatabaseUtils.Interfaces.Qualifier
{
    internal static class QualifierNamespace
    {
    }
}
