/*
 * Exposes a single settable double increment for new states, with no hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyIncrementNewStates
    {
        double IncrementNewStatesRibbon { get; set; }
    }

}
