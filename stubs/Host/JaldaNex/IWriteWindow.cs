// Stand-in for the host's write window (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// The host's output window for messages.
    /// </summary>
    public interface IWriteWindow
    {
        /// <summary>
        /// Writes the message with the given id and arguments at the given level.
        /// </summary>
        void Write(int level, int messageId, string[] arguments);
    }
}
