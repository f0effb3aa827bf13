/*
 * Exposes a settable source file path string with a read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertySourceFilePath
    {
        string SourceFilePath { get; set; }
        string SourceFilePathHint { get; }
    }
}
