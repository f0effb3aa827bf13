/*
 * Renderer type of a signal; values start at 1, so zero names no member.
 */
namespace JaldaNex.StateMonitor.Signals
{
    public enum DrawType
    {
        RectState = 1,
        FrameState = 2
    };
}
