/*
 * Exposes a settable boolean named BarType with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyShowBar
    {
        bool BarType { get; set; }
        string BarTypeHint { get; }
    }

}
