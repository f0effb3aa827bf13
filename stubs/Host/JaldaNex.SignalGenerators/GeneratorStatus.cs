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
        Pause = 100,
        IsOff = Undefined,
        Inactive = 102,
        GeneratorStatusUndefined = 103,
        Active = 104,
        On = 105,
        Off = 106,
        GeneratorStatusStop = 107,
        GeneratorStatusPlay = 108,
        GeneratorStatusPause = 109,
    }
}
