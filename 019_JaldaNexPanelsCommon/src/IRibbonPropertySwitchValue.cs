/*
 * Exposes a settable double switch value with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertySwitchValue
    {
        double SwitchValue { get; set; }
        string SwitchValueHint { get; }
    }

}
