/*
 * Exposes a settable System.Drawing mid color with a read-only hint string.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAgMidRangeColor
    {
        Color MidColor { get; set; }
        string MidColorHint { get; }
    }

}
