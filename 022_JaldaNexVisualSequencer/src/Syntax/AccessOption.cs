/*
 * Two access options, Standard and OnBoard; Standard is the default value 0.
 */
namespace JaldaNex.VisualSequencer.Syntax
{
    enum AccessOption
    {
        Standard,
        OnBoard,
    }
}
