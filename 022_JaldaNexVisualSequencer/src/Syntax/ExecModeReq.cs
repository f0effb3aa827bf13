/*
 * Required execution modes: Invalid is 0, so it is the default value, and Wildcard is -1.
 */
namespace JaldaNex.VisualSequencer.Syntax
{
    public enum ExecModeReq
    {
        Wildcard = -1,
        Invalid = 0,
        Standard = 1,
        OnBoard = 2,
    }
}
