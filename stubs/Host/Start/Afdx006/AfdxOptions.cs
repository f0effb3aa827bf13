// Host stand-in for part 006: the global options (number format; the setting files are not here).
using System;
using JaldaNex;

namespace HostStart.Afdx006
{
    public class AfdxOptions : IOptions
    {
        private bool mHex;

        public event EventHandler OptionsChanged;

        public bool HexadecimalNumberDisplay
        {
            get { return mHex; }
            set
            {
                mHex = value;
                if (OptionsChanged != null)
                {
                    OptionsChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool IsRealMode
        {
            get { return false; }
        }

        public string GetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string defaultValue)
        {
            return defaultValue;
        }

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
