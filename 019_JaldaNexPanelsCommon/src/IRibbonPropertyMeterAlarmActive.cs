/*
 * Exposes a settable boolean alarm display flag with a read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyMeterAlarmActive
    {
        bool AlarmDisplay { get; set; }
        string AlarmDisplayHint { get; }
    }

}
