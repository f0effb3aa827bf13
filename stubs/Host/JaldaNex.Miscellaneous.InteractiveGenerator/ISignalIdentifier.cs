// Stand-in for the host's interactive generator signal identifier (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface ISignalIdentifier
    {
        string SignalName { get; }

        ApplicationChannel Channel { get; }
    }
}
