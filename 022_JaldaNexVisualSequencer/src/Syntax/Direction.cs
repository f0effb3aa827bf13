/*
 * Two directions, Up and Down; Up is the default value 0.
 */
namespace JaldaNex.VisualSequencer.Syntax
{
    enum Direction
    {
        Up,
        Down,
    }
}
