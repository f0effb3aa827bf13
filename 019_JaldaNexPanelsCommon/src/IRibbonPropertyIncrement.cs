/*
 * Exposes a settable double increment, Incr, with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyIncrement
    {
        double Incr { get; set; }
        string IncrHint { get; }
    }

}
