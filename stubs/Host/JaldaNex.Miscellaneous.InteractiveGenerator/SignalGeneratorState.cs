// Stand-in for the host's interactive generator signal generator states (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public enum SignalGeneratorState
    {
        Inactive,
        Active,
        Paused
    }
}
