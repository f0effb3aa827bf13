/*
 * Configuration options: Invalid is 0, so it is the default value, and Wildcard is -1.
 */
namespace JaldaNex.VisualSequencer.Syntax
{
    public enum CfgOption
    {
        Wildcard = -1,
        Invalid = 0,
        NoIL = 1,
    }
}
