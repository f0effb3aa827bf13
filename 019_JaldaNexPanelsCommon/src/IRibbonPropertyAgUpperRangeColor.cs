/*
 * Exposes a settable System.Drawing maximum color with a read-only hint string.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAgUpperRangeColor
    {
        Color MaxColor { get; set; }
        string MaxColorHint { get; }
    }

}
