// Stand-in for the host's Interactive Generator "remove entry" command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// Removes an entry.
    /// </summary>
    public interface IDataRemoval : ICommand
    {
    }
}
