/*
 * Holds a minimum and a maximum timer period as ints.
 */
namespace JaldaNex.StateMonitor.Timer
{
    public struct TimerCaps
    {
        public int PeriodMin;
        public int PeriodMax;
    }
}
