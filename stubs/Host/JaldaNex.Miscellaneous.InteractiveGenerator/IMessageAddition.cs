// Stand-in for the host's interactive generator add-message command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IMessageAddition : ICommand
    {
        IMessageProperties GetMessageProperties();

        IMessagePayload GetMessagePayload();

        uint MessageType { get; }
    }
}
