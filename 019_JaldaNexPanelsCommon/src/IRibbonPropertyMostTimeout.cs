/*
 * Exposes a settable integer timeout with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyMostTimeout
    {
        int Timeout { get; set; }
        string TimeoutHint { get; }
    }
}
