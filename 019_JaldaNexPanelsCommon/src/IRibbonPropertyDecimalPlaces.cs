/*
 * Exposes settable integer decimal places, a read-only enabled flag and a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDecimalPlaces
    {
        int DecimalPlaces { get; set; }
        bool DecimalPlacesEnabled { get; }
        string DecimalPlacesHint { get; }
    }
}
