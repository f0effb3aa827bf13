/*
 * Declares two settable double states, each paired with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonProperty2States
    {
        double State1 { get; set; }
        string State1Hint { get; }
        double State2 { get; set; }
        string State2Hint { get; }
    }
}
