// Stand-in for the host's generator type without state (namespace JaldaNex.SignalGenerators); members are the ones the callers name.
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// Generator type values that carry no generator.
    /// </summary>
    public enum GeneratorTypeStateless
    {
        Undefined = -1,
    }
}
