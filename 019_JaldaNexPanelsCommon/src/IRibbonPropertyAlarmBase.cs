/*
 * Groups settable double lower and upper limits with a settable enable flag, and has no hint
 * strings.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAlarmBase
    {
        double LowerLimit { get; set; }
        double UpperLimit { get; set; }
        bool AlarmLimitsEnabled { get; set; }
    }

}
