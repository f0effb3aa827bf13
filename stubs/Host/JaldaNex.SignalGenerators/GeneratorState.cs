// Stand-in for the host's generator state shown in the state column (namespace JaldaNex.SignalGenerators); members are
// the ones the callers name.
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// The state of a generator as the grid shows it.
    /// </summary>
    public enum GeneratorState
    {
        GeneratorState_Stopped = 0,
        GeneratorState_Running = 1,
        GeneratorState_Paused = 2,
        GeneratorState_Invalid = 3,
    }
}
