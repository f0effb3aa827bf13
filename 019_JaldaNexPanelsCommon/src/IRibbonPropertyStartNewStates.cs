/*
 * Exposes a single settable double start value for new states, with no hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyStartNewStates
    {
        double StartNewStatesRibbon { get; set; }
    }

}
