/*
 * Exposes GUI options as read-write properties: tree and code-generation flags, two update rates
 * named in milliseconds, and export settings under a DocGen prefix for BMP, CSV, PDF and TXT
 * output. Many export options are int indexes rather than values, so their meaning depends on the
 * order of whichever list a caller maps them onto.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    // This interface handles access to the application configuration file
    public interface IAppSettingsProvider
    {
        bool AutoexpandGroups { get; set; }
        bool BlankLineAfterCodeBlocks { get; set; }
        bool CaplMethods { get; set; }
        bool CaptureInBackground { get; set; }
        int ChannelStateUpdateRateMs { get; set; }
        bool Comments { get; set; }
        bool CreateInitialization { get; set; }
        bool DocGenBmpGreyscale { get; set; }
        int DocGenBmpPixelLongEdge { get; set; }
        double DocGenBmpResolution { get; set; }
        int DocGenBmpUnitIndex { get; set; }
        int DocGenCsvEncodingIndex { get; set; }
        int DocGenCsvNewlineIndex { get; set; }
        int DocGenCsvSepCharIndex { get; set; }
        double DocGenPDFBorder { get; set; }
        bool DocGenPDFContentCaptions { get; set; }
        bool DocGenPDFDetailedMode { get; set; }
        double DocGenPDFPaperHeight { get; set; }
        double DocGenPDFPaperWidth { get; set; }
        int DocGenPDFPresetIndex { get; set; }
        int DocGenPDFUnitIndex { get; set; }
        int DocGenTxtEncodingIndex { get; set; }
        bool DocGenTxtIncludeConnectors { get; set; }
        int DocGenTxtIndentIndex { get; set; }
        int DocGenTxtNewlineIndex { get; set; }
        int DocGenTypeIndex { get; set; }
        /// <summary>
        /// The type of GuiMode is nested inside the AppSettingsProvider class in the Singletons
        /// namespace, so this interface depends on that class.
        /// </summary>
        AppSettingsProvider.ManualGuiMode GuiMode { get; set; }
        int ProgrammingLanguage { get; set; }
        int SchematicsSysvarUpdateRateMs { get; set; }
    }
}
