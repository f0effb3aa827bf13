// Stand-in for the host's Interactive Generator "change data" command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// Changes the data bytes of an entry.
    /// </summary>
    public interface IMessagePayloadChange : ICommand
    {
        VPropertyType PropertyType { get; }

        IMessagePayload GetPayload();
    }
}
