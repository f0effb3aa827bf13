/*
 * Exposes a settable System.Drawing Color1 with a read-only hint string.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyCommonColor1
    {
        Color Color1 { get; set; }
        string Color1Hint { get; }
    }
}
