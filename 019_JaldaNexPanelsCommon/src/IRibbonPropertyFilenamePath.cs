/*
 * Exposes a settable file name path string with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyFilenamePath
    {
        string FileNamePath { get; set; }
        string FileNamePathHint { get; }
    }
}
