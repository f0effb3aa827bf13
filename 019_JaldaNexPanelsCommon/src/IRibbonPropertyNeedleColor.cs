/*
 * Exposes a settable System.Drawing needle color with a read-only hint.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyNeedleColor
    {
        Color NeedleColor { get; set; }
        string NeedleColorHint { get; }
    }
}
