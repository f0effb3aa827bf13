// Stand-in for the host's generator run status (namespace JaldaNex.SignalGenerators); members are the ones the callers name.
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// Whether a generator runs.
    /// </summary>
    public enum GeneratorStatus
    {
        Idle = 0,
        Running = 1,
        Paused = 2,
        Undefined = 3,
        gsStop = Idle,
    }
}
