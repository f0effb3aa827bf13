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
            DISPLAY_VERBOSE_LEVEL_ALWAYS,
            eALWAYS = DISPLAY_VERBOSE_LEVEL_ALWAYS
        }

        enum ESink
        {
            eSINK_THIS_WINDOW,
            eSINK_ALL_WINDOWS,
            SINK_GUI,
            eSW = eSINK_THIS_WINDOW
        }

        enum ESeverity
        {
            eSEVERITY_SUCCESS,
            eSEVERITY_INFORMATION,
            eSEVERITY_WARNING,
            eSEVERITY_ERROR,
            SEVERITY_ERROR = eSEVERITY_ERROR,
            severityInfo = eSEVERITY_INFORMATION,
            severityWarning = eSEVERITY_WARNING,
            severityError = eSEVERITY_ERROR,
            severitySevere = 10,
            eSeverityWarn = eSEVERITY_WARNING,
            WriteWindowSeverityWarning = eSEVERITY_WARNING,
            eCANW_WRS_Error = eSEVERITY_ERROR,
            swsError = eSEVERITY_ERROR,
            swSevError = eSEVERITY_ERROR,
            swsCriticalError = severitySevere
        }

        /// <summary>
        /// Writes a text at a verbosity and severity to a sink.
        /// </summary>
        void Write(EDisplayVerboseLevel verboseLevel, ESink sink, ESeverity severity, string text, string source);

        void Write(EDisplayVerboseLevel verboseLevel, ESink sink, ESeverity severity, string text);
    }
}
