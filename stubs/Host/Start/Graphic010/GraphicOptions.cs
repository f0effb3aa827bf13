// Host stand-in for part 010: the global options with the entries of the host's setting files (section/key -> value).
using System;
using System.Collections.Generic;
using JaldaNex;

namespace HostStart.Graphic010
{
    [Serializable]
    public class GraphicOptions : IOptions
    {
        /// <summary>The setting file entries, keyed "section/key".</summary>
        public Dictionary<string, string> Settings { get; } = new Dictionary<string, string>();

        public event EventHandler OptionsChanged;

        public bool HexadecimalNumberDisplay
        {
            get { return false; }
        }

        public bool IsRealMode
        {
            get { return false; }
        }

        public string GetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string defaultValue)
        {
            string value;
            return Settings.TryGetValue(section + "/" + key, out value) ? value : defaultValue;
        }

        public bool IsOnline
        {
            get { return true; }
        }

        public bool ResetSignalsOnMeasurementStart { get; set; }

        public bool ResetEnvVarsOnMeasurementStart { get; set; }

        public bool ResetSysVarsOnMeasurementStart { get; set; }

        /// <summary>
        /// The host's setting files are not here: the entry is not kept.
        /// </summary>
        public void SetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string value)
        {
        }
    }
}
