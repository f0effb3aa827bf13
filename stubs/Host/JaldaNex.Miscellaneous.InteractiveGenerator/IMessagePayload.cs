// Stand-in for the host's Interactive Generator message data (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// The data bytes of a message.
    /// </summary>
    public interface IMessagePayload
    {
        byte[] GetPayload();
    }
}
