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
        None = 100,
        NoGenerator = None,
        Variable = 102,
        UndefinedValue = 103,
        Pulse = 104,
        PhysicalRamp = 105,
        Off = 106,
        LinLowerUpper = 107,
        GeneratorTypeVariable = Variable,
        GeneratorTypeUserDefined = UserDefined,
        GeneratorTypeUndefined = None,
        GeneratorTypeToggle = Toggle,
        GeneratorTypeSine = Sine,
        GeneratorTypeRange = Range,
        GeneratorTypeRandom = Random,
        GeneratorTypeRamp = Ramp,
        GeneratorTypeMux = 116,
        GeneratorTypeConstValue = 117,
        ExternalSineGenerator = 118,
        Counter = 119,
    }
}
