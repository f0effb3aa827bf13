/*
 * Declares settable off and on LED colors, each paired with a read-only hint string.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyLEDColors
    {
        Color UsedLEDColorOff {get; set;}
        string UsedLEDColorOffHint { get; }
        Color UsedLEDColorOn { get; set; }
        string UsedLEDColorOnHint { get; }
    }
}
