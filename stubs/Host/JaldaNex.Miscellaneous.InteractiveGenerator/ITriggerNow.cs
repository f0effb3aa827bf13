// Stand-in for the host's interactive generator send-now command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface ITriggerNow : ICommand
    {
    }
}
