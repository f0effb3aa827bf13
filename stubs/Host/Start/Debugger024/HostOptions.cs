// Host stand-in for part 024: the host's global options (decimal display, simulated mode).
using System;
using JaldaNex;

namespace HostStart.Debugger024
{
    public class HostOptions : IOptions
    {
        private bool mIsRealMode;

        public event EventHandler OptionsChanged;

        public bool HexadecimalNumberDisplay
        {
            get { return false; }
        }

        public bool IsRealMode
        {
            get { return mIsRealMode; }
            set
            {
                mIsRealMode = value;
                OptionsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The host's setting files are not here: every entry has its default.
        /// </summary>
        public string GetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string defaultValue)
        {
            return defaultValue;
        }
        /// Online mode (with a bus).
        /// </summary>
        public bool IsOnline
        {
            get { return true; }
        }


        /// <summary>
        /// The reset options of the start values window, off unless a caller sets them.
        /// </summary>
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
