/*
 * Exposes a settable System.Drawing minimum color with a read-only hint string.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAgLowerRangeColor
    {
        Color MinColor { get; set; }
        string MinColorHint { get; }
    }

}
