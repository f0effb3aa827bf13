// Host stand-in: the global options.
using System;
using JaldaNex;

namespace HostStart.Lin
{
    /// <summary>
    /// The global options: number display and real or simulated mode.
    /// </summary>
    public class HostOptions : IOptions
    {
        public HostOptions()
        {
            IsRealMode = true;
        }

        public event EventHandler OptionsChanged;

        public bool HexadecimalNumberDisplay { get; set; }

        public bool IsRealMode { get; set; }

        /// <summary>
        /// Tells the blocks that the options were changed (OK in the options dialog).
        /// </summary>
        public void RaiseOptionsChanged()
        {
            if (OptionsChanged != null)
                OptionsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Online mode (with a bus); true unless a caller sets offline mode.
        /// </summary>
        public bool IsOnline { get; set; } = true;

        /// <summary>
        /// The host's setting files are not here: an entry has its default unless set in this run.
        /// </summary>
        public string GetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string defaultValue)
        {
            string value;
            if (mSettingFileEntries.TryGetValue(file + "|" + section + "|" + key, out value))
                return value;
            return defaultValue;
        }

        /// <summary>
        /// The reset options of the start values window, off unless a caller sets them.
        /// </summary>
        public bool ResetSignalsOnMeasurementStart { get; set; }

        public bool ResetEnvVarsOnMeasurementStart { get; set; }

        public bool ResetSysVarsOnMeasurementStart { get; set; }

        private readonly System.Collections.Generic.Dictionary<string, string> mSettingFileEntries = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Keeps the entry in memory for this run (GetSettingFileEntry reads it back).
        /// </summary>
        public void SetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string value)
        {
            mSettingFileEntries[file + "|" + section + "|" + key] = value;
        }
    }
}
