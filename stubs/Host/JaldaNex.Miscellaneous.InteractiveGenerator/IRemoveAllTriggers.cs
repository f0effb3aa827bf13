// Stand-in for the host's interactive generator remove-all-triggers command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IRemoveAllTriggers : ICommand
    {
    }
}
