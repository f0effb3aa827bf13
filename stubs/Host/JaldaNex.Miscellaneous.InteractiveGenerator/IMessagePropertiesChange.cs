// Stand-in for the host's interactive generator message property change command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IMessagePropertiesChange : IDataChange
    {
        IMessageProperties GetMessageProperties();

        uint MessageType { get; }
    }
}
