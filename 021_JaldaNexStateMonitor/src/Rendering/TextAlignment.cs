/*
 * Horizontal alignment passed to the foreground canvas's DrawText overloads.
 */
namespace JaldaNex.StateMonitor.Rendering
{
    enum TextAlignment { Left, Centered, Right }
}
