// Stand-in for the host's interactive generator cyclic trigger command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface ITriggerCyclic : ICommand
    {
        uint CycleTimeInMilliseconds { get; }

        bool IsTriggerActive { get; }
    }
}
