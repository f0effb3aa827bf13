// Stand-in for the host's interactive generator item removal command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IDataRemoval : ICommand
    {
    }
}
