// Host stand-in for part 036: the host's options (online mode, hexadecimal display, setting file entries).
using System;
using System.Collections.Generic;
using JaldaNex;

namespace HostStart.Xcp036
{
    [Serializable]
    public class XcpOptions : IOptions
    {
        [field: NonSerialized]
        public event EventHandler OptionsChanged;

        /// <summary>
        /// Setting file entries as "section/key" to value.
        /// </summary>
        public Dictionary<string, string> Entries { get; } = new Dictionary<string, string>();

        public bool HexadecimalNumberDisplay { get; set; }

        public bool IsRealMode { get { return true; } }

        public bool IsOnline { get; set; } = true;

        public bool ResetSignalsOnMeasurementStart { get; set; }

        public bool ResetEnvVarsOnMeasurementStart { get; set; }

        public bool ResetSysVarsOnMeasurementStart { get; set; }

        public string GetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string defaultValue)
        {
            string value;
            return Entries.TryGetValue(section + "/" + key, out value) ? value : defaultValue;
        }

        public void SetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string value)
        {
            Entries[section + "/" + key] = value;
        }

        public void RaiseOptionsChanged()
        {
            OptionsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
