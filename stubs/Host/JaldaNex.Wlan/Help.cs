// Stand-in for the host's WLAN help access (namespace JaldaNex.Wlan): remembers the language, help is not shown here.
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The WLAN help.
    /// </summary>
    public static class Help
    {
        public static int Language { get; set; }

        /// <summary>
        /// The last help topic asked for.
        /// </summary>
        public static string LastTopic { get; private set; }

        public static bool ShowHelp(string topic)
        {
            LastTopic = topic;
            return true;
        }
    }
}
