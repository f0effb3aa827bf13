/*
 * Exposes a settable Sources value, a read-only enabled flag and a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertySource
    {
        Sources SourceSettings { get; set; }
        bool SourceSettingsEnabled { get; }
        string SourceSettingsHint { get; }
    }
}
