// Stand-in for the host's Interactive Generator "change properties" command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// Changes the properties of an entry.
    /// </summary>
    public interface IMessagePropertiesChange : ICommand
    {
        VPropertyType PropertyType { get; }

        uint MessageType { get; }

        IMessageProperties GetMessageProperties();
    }
}
