/*
 * Extends the alarm base limits with a settable AlarmValuesType display, a read-only enabled flag
 * and a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyTextBoxAlarm : IRibbonPropertyAlarmBase
    {
        AlarmValuesType AlarmDisplay { get; set; }
        bool AlarmDisplayEnabled { get; }
        string AlarmDisplayHint { get; }
    }

}
