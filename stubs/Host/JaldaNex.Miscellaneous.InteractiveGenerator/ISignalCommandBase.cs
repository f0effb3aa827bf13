// Stand-in for the host's interactive generator signal command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface ISignalCommandBase : ICommand
    {
        ISignalIdentifier SignalIdentifier { get; }
    }
}
