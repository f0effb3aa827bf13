// Namespace ZenraRo.SignalGenerators.Model.Can: imported by the part's files; no type of it is used.
namespace ZenraRo.SignalGenerators.Model.Can
{
    internal static class ModelCanNamespace
    {
    }
}
