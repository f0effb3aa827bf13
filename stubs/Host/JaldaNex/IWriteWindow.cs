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

        /// <summary>
        /// Writes the message with the given id and arguments for the given message type.
        /// </summary>
        void Write(uint messageType, uint messageId, string[] arguments);

        void Write(EDisplayVerboseLevel level, ESink sink, ESeverity severity, string text, object source);

        public enum EDisplayVerboseLevel
        {
            DISPLAY_VERBOSE_LEVEL_ALWAYS
        }

        public enum ESink
        {
            SINK_GUI
        }

        public enum ESeverity
        {
            SEVERITY_ERROR
        }
    }
}
