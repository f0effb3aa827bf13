/*
 * Declares a state's start time and settable end time in nanoseconds, plus a write-only
 * DrawMissingData flag.
 */
namespace JaldaNex.StateMonitor.Interfaces
{
    public interface IStateTiming
    {
        long StartTimeNs { get; }
        long EndTimeNs { get; set; }
        bool DrawMissingData { set; }
    }
}
