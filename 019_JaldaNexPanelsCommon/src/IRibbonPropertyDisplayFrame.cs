/*
 * Exposes a settable frame flag, WithFrame, with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDisplayFrame
    {
        bool WithFrame { get; set; }
        string WithFrameHint { get; }
    }

}
