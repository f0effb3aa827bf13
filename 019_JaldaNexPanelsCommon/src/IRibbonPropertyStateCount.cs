/*
 * Exposes a settable integer state count with a read-only hint and enabled flag.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyStateCount
    {
        int StateCntRibbon { get; set; }
        string StateCntDisplayHint { get; }
        bool StateCntDisplayEnabled { get; }
    }

}
