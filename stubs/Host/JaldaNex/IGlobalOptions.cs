// Stand-in for the host's global option files (namespace JaldaNex): the setting files an option is read from.
namespace JaldaNex
{
    public interface IGlobalOptions
    {
        /// <summary>
        /// The host's setting files.
        /// </summary>
        public enum SettingFile
        {
            MEASUREMENT,
            ConfigDotIni,
            eSystem,
            SYSTEM_SETTINGS,
            ApplicationSettings,
            Global,
            Application,
            ecuConfigurationFile
        }

        bool HexadecimalNumberDisplay { get; }

        /// <summary>
        /// The value of a key of a setting file, or defaultValue.
        /// </summary>
        string GetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string defaultValue);
    }
}
