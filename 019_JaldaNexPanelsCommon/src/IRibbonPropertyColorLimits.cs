/*
 * Declares settable lower and upper limit colors, each with a read-only hint, plus a settable
 * enable flag for them.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyColorLimits
    {
        Color ColorLowerLimit { get; set; }
        string ColorLowerRangeHint { get; }
        Color ColorUpperLimit { get; set; }
        string ColorUpperRangeHint { get; }
        bool AlarmLimitColorsEnabled { get; set; }
    }
}
