/*
 * Exposes a settable application string with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyApplicationPath
    {
        string Application { get; set; }
        string ApplicationHint { get; }
    }
}
