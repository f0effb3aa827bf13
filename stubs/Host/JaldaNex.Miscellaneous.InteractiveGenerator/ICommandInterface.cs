// Stand-in for the host's Interactive Generator command sink (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// Takes runtime commands during a measurement.
    /// </summary>
    public interface ICommandInterface
    {
        void ExecuteCommand(ICommand command);
    }
}
