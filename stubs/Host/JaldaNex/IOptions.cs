// Stand-in for the host's global options (namespace JaldaNex).
using System;

namespace JaldaNex
{
    /// <summary>
    /// The global options of the host application.
    /// </summary>
    public interface IOptions : IGlobalOptions
    {
        /// <summary>
        /// Raised when the options have been changed.
        /// </summary>
        event EventHandler OptionsChanged;

        /// <summary>
        /// True when numbers are shown in hexadecimal.
        /// </summary>
        /// <summary>
        /// True when the measurement runs on real hardware, false when simulated.
        /// </summary>
        bool IsRealMode { get; }

    

        /// <summary>
        /// True when the host runs online (with a bus), false in offline mode.
        /// </summary>
        bool IsOnline { get; }


        /// <summary>
        /// True when signals get their initial values at measurement start.
        /// </summary>
        bool ResetSignalsOnMeasurementStart { get; set; }

        /// <summary>
        /// True when environment variables get their initial values at measurement start.
        /// </summary>
        bool ResetEnvVarsOnMeasurementStart { get; set; }

        /// <summary>
        /// True when system variables get their initial values at measurement start.
        /// </summary>
        bool ResetSysVarsOnMeasurementStart { get; set; }

        void SetSettingFileEntry(IGlobalOptions.SettingFile file, string section, string key, string value);
    }
}
