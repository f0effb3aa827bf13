/*
 * Exposes a settable integer delay with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyMostDelay
    {
        int Delay { get; set; }
        string DelayHint { get; }
    }
}
