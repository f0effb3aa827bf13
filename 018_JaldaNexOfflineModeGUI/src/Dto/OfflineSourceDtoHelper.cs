namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// Holds the host's configuration for the data transfer objects of the offline sources.
    /// </summary>
    internal static class OfflineSourceDtoHelper
    {
        /// <summary>
        /// The configuration set last.
        /// </summary>
        public static IConfiguration Configuration { get; private set; }

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        public static void SetConfig(IConfiguration configuration)
        {
            Configuration = configuration;
        }
    }
}
