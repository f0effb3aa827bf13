/*
 * Exposes a settable OutputModeType value with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyOutputMode
    {
        OutputModeType OutputMode { get; set; }
        string OutputModeHint { get; }
    }
}
