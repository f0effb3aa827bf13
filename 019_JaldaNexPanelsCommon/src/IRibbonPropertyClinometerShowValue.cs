/*
 * Exposes a settable show-value flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyClinometerShowValue
    {
        bool ShowValue { get; set; }
        string ShowValueHint { get; }
    }

}
