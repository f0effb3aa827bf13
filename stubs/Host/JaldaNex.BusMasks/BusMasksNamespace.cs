// Stand-in for the host library namespace JaldaNex.BusMasks (bus channel masks); the parts import the namespace.
namespace JaldaNex.BusMasks
{
    internal static class BusMasksNamespace
    {
    }
}
