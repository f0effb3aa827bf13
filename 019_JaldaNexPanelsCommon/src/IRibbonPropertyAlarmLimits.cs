/*
 * Declares settable double alarm lower and upper limits, each with a read-only hint, plus a
 * settable enable flag without a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAlarmLimits
    {
        double AlarmLowerLimit { get; set; }
        string AlarmLowerLimitHint { get; }
        double AlarmUpperLimit { get; set; }
        string AlarmUpperLimitHint { get; }
        bool AlarmLimitsEnabled { get; set; }
    }

}
