// Stand-in for the host's interactive generator generator state command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IChangeSignalGeneratorState : ISignalCommandBase
    {
        SignalGeneratorState NewState { get; }
    }
}
