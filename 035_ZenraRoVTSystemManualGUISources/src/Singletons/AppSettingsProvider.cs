/*
 * Persists per-user GUI, code-generation and document-export options as strings in the
 * "VTSManualGUI" section of the setting file selected by
 * IGlobalOptions.SettingFile.ecuConfigurationFile. Access goes through the IApplication supplied
 * via CanoeInterface. Each persisted property parses the text from GetValue in its getter and
 * formats with invariant culture before SetValue in its setter. While no interface is assigned,
 * getters return their built-in defaults and setters discard writes. Two boolean encodings
 * coexist: "0"/"1" for the code-generation flags and "True"/"False" for the rest.
 */
using JaldaNex;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    /// <summary>
    /// Singleton that provides access to CANoe registry entries that are user specific and can't be 
    /// stored via the public VTSCustomConfiguration.
    /// </summary>
    public sealed class AppSettingsProvider : SingletonBase<AppSettingsProvider>, IAppSettingsProvider
    {
        /// <summary>
        /// GuiMode and its enum are held only in memory and are never written to the setting file.
        /// </summary>
        public enum ManualGuiMode { Default, Diva };

        public ManualGuiMode GuiMode { get; set; }

        /// <summary>
        /// All entries share this section name, so the keys below only need to be unique within it.
        /// </summary>
        private const string Section = "VTSManualGUI";

        #region INTERFACE: IAppSettingsProvider
        /// <summary>
        /// Setter only: assigning null later sends every getter back to its default and turns
        /// setters into no-ops.
        /// </summary>
        public IApplication CanoeInterface { 
            set { mCANoeInterface = value; }
        }

        public int ProgrammingLanguage
        {
            // This integer getter parses with the current culture while the setter writes
            // invariant text. For plain integers both give the same digits.
            get { return int.Parse(GetValue("ProgrammingLanguage", "0")); }
            set { SetValue("ProgrammingLanguage", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool Comments
        {
            // Stored as "0" or "1". Any other integer reads as false, while non-numeric text such
            // as "True" makes int.Parse throw FormatException.
            get { return int.Parse(GetValue("Comments", "0")) == 1; }
            set { SetValue("Comments", (value ? 1 : 0).ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool CaplMethods
        {
            // Unlike Comments, this flag defaults to "1", so method-style CAPL is generated until
            // the user turns it off.
            get { return int.Parse(GetValue("CaplMethods", "1")) == 1; }
            set { SetValue("CaplMethods", (value ? 1 : 0).ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool CaptureInBackground
        {
            get { return int.Parse(GetValue("CaptureInBackground", "0")) == 1; }
            set { SetValue("CaptureInBackground", (value ? 1 : 0).ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool BlankLineAfterCodeBlocks
        {
            get { return int.Parse(GetValue("BlankLineAfterCodeBlocks", "0")) == 1; }
            set { SetValue("BlankLineAfterCodeBlocks", (value ? 1 : 0).ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool CreateInitialization
        {
            // Also defaults to "1", so it reads as true when no entry exists.
            get { return int.Parse(GetValue("CreateInitialization", "1")) == 1; }
            set { SetValue("CreateInitialization", (value ? 1 : 0).ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int ChannelStateUpdateRateMs
        {
            get
            {
                // Update interval in milliseconds, 1000 when unset.
                var value = GetValue("ChannelStateUpdateRateMs", "1000");
                return int.Parse(value);
            }
            set { SetValue("ChannelStateUpdateRateMs", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int SchematicsSysvarUpdateRateMs
        {
            get
            {
                var value = GetValue("SchematicsSysvarUpdateRateMs", "1000");
                return int.Parse(value);
            }
            set { SetValue("SchematicsSysvarUpdateRateMs", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool AutoexpandGroups
        {
            get
            {
                // Stored as "True" or "False", because bool.ToString writes those words. An entry
                // holding "1" would make bool.Parse throw FormatException.
                var value = GetValue("AutoexpandGroups", "False");
                return bool.Parse(value);
            }
            set { SetValue("AutoexpandGroups", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenTypeIndex
        {
            get { return int.Parse(GetValue("DocGen_TypeIndex", "0")); }
            set { SetValue("DocGen_TypeIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenPDFPresetIndex
        {
            // From here on, several getters parse with invariant culture, matching how their
            // setters write.
            get { return int.Parse(GetValue("DocGen_PDF_PresetIndex", "3"), System.Globalization.CultureInfo.InvariantCulture); }
            set { SetValue("DocGen_PDF_PresetIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public double DocGenPDFBorder
        {
            // Invariant parsing keeps "." as the decimal separator, so "29.7" reads as 29.7 even
            // on a locale that uses a comma.
            get { return double.Parse(GetValue("DocGen_PDF_Border", "1"), System.Globalization.CultureInfo.InvariantCulture); }
            set { SetValue("DocGen_PDF_Border", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public double DocGenPDFPaperWidth
        {
            get { return double.Parse(GetValue("DocGen_PDF_PaperWidth", "21"), System.Globalization.CultureInfo.InvariantCulture); }
            set { SetValue("DocGen_PDF_PaperWidth", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public double DocGenPDFPaperHeight
        {
            get { return double.Parse(GetValue("DocGen_PDF_PaperHeight", "29.7"), System.Globalization.CultureInfo.InvariantCulture); }
            set { SetValue("DocGen_PDF_PaperHeight", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenPDFUnitIndex
        {
            get { return int.Parse(GetValue("DocGen_PDF_UnitIndex", "0"), System.Globalization.CultureInfo.InvariantCulture); }
            set { SetValue("DocGen_PDF_UnitIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool DocGenPDFContentCaptions
        {
            // Defaults to "True", so captions are on until a "False" entry is written.
            get { return bool.Parse(GetValue("DocGen_PDF_ContentCaptions", "True")); }
            set { SetValue("DocGen_PDF_ContentCaptions", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool DocGenPDFDetailedMode
        {
            get { return bool.Parse(GetValue("DocGen_PDF_DetailedMode", "True")); }
            set { SetValue("DocGen_PDF_DetailedMode", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenTxtEncodingIndex
        {
            get { return int.Parse(GetValue("DocGen_TXT_EncodingIndex", "0")); }
            set { SetValue("DocGen_TXT_EncodingIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenTxtIndentIndex
        {
            get { return int.Parse(GetValue("DocGen_TXT_IndentIndex", "0")); }
            set { SetValue("DocGen_TXT_IndentIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenTxtNewlineIndex
        {
            get { return int.Parse(GetValue("DocGen_TXT_NewlineIndex", "0")); }
            set { SetValue("DocGen_TXT_NewlineIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool DocGenTxtIncludeConnectors
        {
            get { return bool.Parse(GetValue("DocGen_TXT_IncludeConnectors", "True")); }
            set { SetValue("DocGen_TXT_IncludeConnectors", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenCsvEncodingIndex
        {
            get { return int.Parse(GetValue("DocGen_CSV_EncodingIndex", "0")); }
            set { SetValue("DocGen_CSV_EncodingIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenCsvSepCharIndex
        {
            get { return int.Parse(GetValue("DocGen_CSV_SepCharIndex", "0")); }
            set { SetValue("DocGen_CSV_SepCharIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenCsvNewlineIndex
        {
            get { return int.Parse(GetValue("DocGen_CSV_NewlineIndex", "0")); }
            set { SetValue("DocGen_CSV_NewlineIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenBmpUnitIndex
        {
            get { return int.Parse(GetValue("DocGen_BMP_UnitIndex", "0")); }
            set { SetValue("DocGen_BMP_UnitIndex", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public double DocGenBmpResolution
        {
            get { return double.Parse(GetValue("DocGen_BMP_Resolution", "96"), System.Globalization.CultureInfo.InvariantCulture); }
            set { SetValue("DocGen_BMP_Resolution", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public int DocGenBmpPixelLongEdge
        {
            // Defaults to 1000 when unset.
            get { return int.Parse(GetValue("DocGen_BMP_PixelLongEdge", "1000")); }
            set { SetValue("DocGen_BMP_PixelLongEdge", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public bool DocGenBmpGreyscale
        {
            get { return bool.Parse(GetValue("DocGen_BMP_Greyscale", "False")); }
            set { SetValue("DocGen_BMP_Greyscale", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }
        #endregion

        #region PRIVATES
        /// <summary>
        /// Null until CanoeInterface is assigned; GetValue and SetValue both test it before every
        /// access.
        /// </summary>
        private IApplication mCANoeInterface;
        #endregion

        #region _helpers_
        /// <summary>
        /// Hide the public constructor.
        /// </summary>
        private AppSettingsProvider()
        {
            // Sets the only in-memory default, since every persisted value falls back to its own
            // default inside GetValue.
            GuiMode = ManualGuiMode.Default;
        }

        private string GetValue(string name, string defaultValue)
        {
            // The default is passed to the interface as well as used when no interface is set, so
            // a missing key also yields it.
            return mCANoeInterface != null ? mCANoeInterface.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.ecuConfigurationFile, Section, name, defaultValue) : defaultValue;
        }

        private void SetValue(string name, string value)
        {
            // Without an interface the write is silently dropped, and the next read returns the
            // default again.
            if (mCANoeInterface != null)
                mCANoeInterface.Options.SetSettingFileEntry(IGlobalOptions.SettingFile.ecuConfigurationFile, Section, name, value);
        }
        #endregion
    }
}
