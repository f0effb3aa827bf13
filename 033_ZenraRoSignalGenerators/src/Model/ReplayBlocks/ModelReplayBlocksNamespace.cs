// Namespace ZenraRo.SignalGenerators.Model.ReplayBlocks: imported by the part's files; no type of it is used.
namespace ZenraRo.SignalGenerators.Model.ReplayBlocks
{
    internal static class ModelReplayBlocksNamespace
    {
    }
}
