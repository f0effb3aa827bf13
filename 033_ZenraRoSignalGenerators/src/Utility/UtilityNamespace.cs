// Namespace ZenraRo.SignalGenerators.Utility: imported by the part's files; no type of it is used.
namespace ZenraRo.SignalGenerators.Utility
{
    internal static class UtilityNamespace
    {
    }
}
