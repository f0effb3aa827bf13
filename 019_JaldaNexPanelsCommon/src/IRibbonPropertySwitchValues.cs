/*
 * Exposes a settable ValueRangeCollection of switch values, a hint and a read-only display-only
 * flag.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertySwitchValues
    {
        ValueRangeCollection SwitchValuesRibbon { get; set; }
        string SwitchValuesDisplayHint { get; }
        bool SwitchValuesDisplayOnly { get; }
    }

}
