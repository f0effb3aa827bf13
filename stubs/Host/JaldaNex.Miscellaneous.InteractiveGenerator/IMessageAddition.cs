// Stand-in for the host's Interactive Generator "add entry" command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// Adds an entry with its data and properties.
    /// </summary>
    public interface IMessageAddition : ICommand
    {
        uint MessageType { get; }

        IMessagePayload GetMessagePayload();

        IMessageProperties GetMessageProperties();
    }
}
