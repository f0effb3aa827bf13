// Stand-in for the host's signal generator type enumeration (namespace JaldaNex.SignalGenerators); members are the
// names the callers use (several spellings name one type).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// The kind of a signal generator.
    /// </summary>
    public enum GeneratorType
    {
        Sine = 0,
        Ramp = 1,
        Range = 2,
        Toggle = 3,
        Random = 4,
        UserDefined = 5,
        LogFile = 6,
        Replay = 7,
        Internal = 8,
        Cyclic = 9,
        SoftSignal = 10,
        Logfile = LogFile,
        Log = Replay,
        GeneratorType_UserDefined = UserDefined,
        MessageUserDefined = UserDefined,
        GeneratorType_Logfile = Replay,
        MessageLogfile = Replay,
        gtLogFile = Replay,
    }
}
