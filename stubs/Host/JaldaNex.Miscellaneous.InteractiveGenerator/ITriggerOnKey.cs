// Stand-in for the host's interactive generator key trigger command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface ITriggerOnKey : ICommand
    {
        uint TriggerKeyCode { get; }

        bool IsTriggerActive { get; }
    }
}
