/*
 * Declares the same three members as IRibbonPropertyDecimalPlaces: value, hint and enabled flag,
 * with matching types.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyCompassDecimalPlaces
    {
        int DecimalPlaces { get; set; }
        string DecimalPlacesHint { get; }
        bool DecimalPlacesEnabled { get; }
    }

}
