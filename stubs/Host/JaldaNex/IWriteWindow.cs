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

        enum EDisplayVerboseLevel
        {
            eSHOW_LOW,
            eSHOW_MEDIUM,
            eSHOW_HIGH,
            DISPLAY_VERBOSE_LEVEL_ALWAYS
        }

        enum ESink
        {
            eSINK_THIS_WINDOW,
            eSINK_ALL_WINDOWS,
            SINK_GUI
        }

        enum ESeverity
        {
            eSEVERITY_SUCCESS,
            eSEVERITY_INFORMATION,
            eSEVERITY_WARNING,
            eSEVERITY_ERROR,
            SEVERITY_ERROR = eSEVERITY_ERROR
        }

        /// <summary>
        /// Writes a text at a verbosity and severity to a sink.
        /// </summary>
        void Write(EDisplayVerboseLevel verboseLevel, ESink sink, ESeverity severity, string text, string source);
    }
}
