/*
 * Exposes settable double Min and Max, each with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyMinMaxValue
    {
        double Min { get; set; }
        string MinHint { get; }
        double Max { get; set; }
        string MaxHint { get; }
    }

}
