/*
 * Application kinds: Invalid is 0, so it is the default value, and Wildcard is -1.
 */
namespace JaldaNex.VisualSequencer.Syntax
{
    public enum ApplicationType
    {
        Wildcard = -1,
        Invalid = 0,
        CANoe = 1,
        CANalyzer = 2,
    }
}
