/*
 * Exposes a settable proportional flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyIsProportional
    {
        bool IsProportional { get; set; }
        string IsProportionalHint { get; }
    }
}
