// Stand-in for the host's kind of a symbol's value range (namespace JaldaNex.SignalGenerators).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// Where a symbol's range comes from.
    /// </summary>
    public enum RangeMinMaxType
    {
        SIG_MIN_MAX_TYPE = 0,
        UseTypeLimits = 100,
        UseMinMaxFromDB = 101,
    }
}
