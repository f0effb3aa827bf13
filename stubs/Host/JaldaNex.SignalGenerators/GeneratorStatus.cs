// Stand-in for the host's generator run status (namespace JaldaNex.SignalGenerators); members are the ones the callers name,
// the callers' other spellings of the four states as aliases (005 sets Running/Pause/Off and hands on Active/Paused/Inactive).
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
        Pause = Paused,
        IsOff = Undefined,
        Inactive = Idle,
        GeneratorStatusUndefined = Undefined,
        Active = Running,
        On = Running,
        Off = Idle,
        GeneratorStatusStop = Idle,
        GeneratorStatusPlay = Running,
        GeneratorStatusPause = Paused,
    }
}
